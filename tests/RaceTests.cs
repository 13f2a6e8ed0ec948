using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RaceTests
{
	static void Run (float seconds)
	{
		for (int i = 0; i < Mathf.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
	}

	[Fact]
	public void FlaresBrightenAsTheTimerRunsDown ()
	{
		Engine.Clear();
		var f = new GameObject("Flares").AddComponent<flares>();
		LensFlare right = (f.flarer = new GameObject("FlareR")).AddComponent<LensFlare>();
		LensFlare left = (f.flarel = new GameObject("FlareL")).AddComponent<LensFlare>();

		Run(1.9f);
		Assert.Equal(0.5f, right.brightness);
		Run(0.2f);
		Assert.Equal(0.55f, left.brightness);
		Run(3);
		Assert.Equal(0.89f, right.brightness);
		Assert.Equal(0.89f, left.brightness);
	}
}
