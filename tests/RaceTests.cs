/*
 * Checks the race scene by building it with Scenes.Race, running fixed 0.02 s frames and asserting
 * on HUD fields, prefs, statics and ad counts. Engine objects, prefs and script statics live in
 * static fields, so Race wipes them before each build and the tests run one at a time. Three
 * seconds of frames take a race past the start lights. Placed puts checkpoints on top of that, and
 * Touch injects a single-frame touch. Ad counts are never reset, so tests compare them against a
 * count read first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RaceTests
{
	static GameObject Player { get { return GameObject.FindWithTag("playerControl"); } }

	static void Run (float seconds)
	{
		for (int i = 0; i < Mathf.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
	}

	/// <summary>
	/// Builds the race scene for the mission on fresh prefs and statics; no frame has run yet.
	/// </summary>
	static SimpleGUI Race (int mission)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Mission", mission);
		// These statics outlive a scene, so a value changed in one test would otherwise carry into
		// the next.
		CarControl.groundhit = CarControl.carBoost = CarControl.nitroboost = false;
		CarControl.switchCounter = 0;
		AI_Script.triggercrossed = AI_Script1.triggercrossed = shakerJS.ispause = CarMain.stopContols = false;
		Application.platform = RuntimePlatform.Android;
		return Scenes.Race();
	}

	/// <summary>
	/// A started race with the player on checkpoint 1 and place - 1 rivals on checkpoint 2.
	/// </summary>
	static SimpleGUI Placed (int mission, int place)
	{
		SimpleGUI gui = Race(mission);
		// This is past the start lights: the lights test finds the cars held at 2.5 s and released
		// by 2.8 s.
		Run(3);
		Player.GetComponent<frictionEffect>().checkPoint = 1;
		// Only allCars rivals are placed ahead, so place can be at most 4; place 3 puts allCars[0]
		// and allCars[1] on checkpoint 2.
		foreach (AI_Script1 ai in gui.allCars.Take(place - 1)) ai.checkPoint = 2;
		Engine.Frame(0.02f);
		return gui;
	}

	static void Touch (TouchPhase phase, float y = 60)
	{
		// At (1150, 60) the touch counts as a boost press; the boost test shows that y 700 does
		// not.
		Input.touches = new[] { new Touch { position = new Vector2(1150, y), phase = phase } };
		Engine.Frame(0.02f);
	}

	[Fact]
	public void SplashFillsTheBarAsMainMenuLoads ()
	{
		splash loader = Scenes.Splash();
		Engine.Frame(0.02f);
		// The load finishes at the end of the first frame with the bar still at 0; the bar shows 1
		// only a frame later.
		Assert.Equal(0, loader.loadingBar.fillAmount);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Frame(0.02f);
		Assert.Equal(1, loader.loadingBar.fillAmount);
	}

	[Fact]
	public void FaderCoversTheScreenThenFadesToClearFromTheNextFrame ()
	{
		Race(1);
		GUITexture screen = GameObject.Find("Fader").GetComponent<GUITexture>();
		Engine.Frame(0.02f);
		// The first frame sizes the fader to the whole 1280 by 720 screen at full black; fading
		// starts only in the second frame.
		Assert.Equal(new Rect(0, 0, 1280, 720), screen.pixelInset);
		Assert.Equal(1, screen.color.a);
		Engine.Frame(0.02f);
		Assert.Equal(0.97f, screen.color.a, 4);
		Run(2);
		Assert.Equal(Color.clear, screen.color);
	}

	[Fact]
	public void FlaresBrightenAsTheTimerRunsDown ()
	{
		Race(1);
		LensFlare right = GameObject.Find("FlareR").GetComponent<LensFlare>();
		LensFlare left = GameObject.Find("FlareL").GetComponent<LensFlare>();
		Run(1.9f);
		Assert.Equal(0.5f, right.brightness);
		Run(0.2f);
		Assert.Equal(0.55f, left.brightness);
		Run(3);
		Assert.Equal(0.89f, right.brightness);
		Assert.Equal(0.89f, left.brightness);
	}

	[Fact]
	public void MapCameraFollowsBehindAndAboveThePlayerUntilPaused ()
	{
		SimpleGUI gui = Race(1);
		Run(3);
		var follow = gui.MapCamera.GetComponent<SmoothFollowCSharp>();
		Transform cam = gui.MapCamera.transform;
		Player.transform.eulerAngles = new Vector3(0, 90, 0);
		// Facing +x, behind the player is -x, so the camera should settle at x = -distance, y =
		// height and the player's z of 50.
		Player.transform.position = new Vector3(0, 0, 50);
		Run(5);
		Assert.Equal(-follow.distance, cam.position.x, 2);
		Assert.Equal(follow.height, cam.position.y, 2);
		Assert.Equal(50, cam.position.z, 2);
		Assert.Equal(90, cam.eulerAngles.y, 2);
		// While paused, the camera stays at z 50 even though the player moves to 80.
		follow.ispause = true;
		Player.transform.position = new Vector3(0, 0, 80);
		Run(1);
		Assert.Equal(50, cam.position.z, 2);
	}

	[Fact]
	public void RampStartsWithoutError ()
	{
		Race(1);
		Assert.Null(Record.Exception(() => Run(0.1f)));
	}

	[Fact]
	public void CarColourPicksControlsAndCamerasAndWhiteOverrides ()
	{
		SimpleGUI gui = Race(1);
		// Set after Race's wipe but before the first frame, so the scripts see the colour when
		// they start.
		PlayerPrefs.SetString("blueCarControl", "True");
		Engine.Frame(0.02f);
		Assert.True(gui.control2.activeSelf && gui.mainCamblue.activeSelf);
		Assert.False(gui.control1.activeSelf || gui.mainCamorange.activeSelf);

		gui = Race(1);
		PlayerPrefs.SetString("blueCarControl", "True");
		// White with blue also set still picks the orange controls and cameras, plus the white
		// material.
		PlayerPrefs.SetString("whiteCarControl", "True");
		Engine.Frame(0.02f);
		Assert.Same(gui.whiteColor_Player, gui.player_bodyColorWhite.renderer.material);
		Assert.True(gui.control1.activeSelf && gui.mainCamorange.activeSelf && gui.mainCamorange1.activeSelf);
		Assert.False(gui.control2.activeSelf || gui.mainCamblue.activeSelf);
	}

	[Fact]
	public void LightsTurnGreenThenTheRaceStarts ()
	{
		// Read first, since ad counts carry over from earlier tests.
		int banners = AdsManager.SharedObject().banners;
		SimpleGUI gui = Race(4);
		GameObject player = Player;
		Run(2.5f);
		Assert.Equal(banners + 1, AdsManager.SharedObject().banners);
		Assert.Same(Camera.main.transform, gui.transform.parent);
		Assert.True(gui.redLights.Concat(gui.redLights2).All(l => l.activeSelf && l.GetComponent<Image>().sprite == gui.greenLight));
		Assert.Equal(RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
		Assert.False(player.GetComponent<CarControl>().enabled);

		// 0.3 s more reaches 2.8 s, by which time the cars should be released, the drivers enabled
		// and the lights animating.
		Run(0.3f);
		Assert.Equal(~RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
		Assert.Equal(RigidbodyConstraints.None, gui.carObjects[4].rigidbody.constraints);
		Assert.True(player.GetComponent<CarControl>().enabled && gui.allCars.All(a => a.enabled) && gui.allCars2.All(a => a.enabled));
		Assert.True(gui.trafficLights1.animation.IsPlaying("signallightsUp") && gui.trafficLights2.animation.IsPlaying("signallightsUp2"));
		Assert.True(player.transform.FindChild("Audio").gameObject.activeSelf);
		Assert.False(gui.healthBarfg.activeSelf);

		gui = Race(5);
		Run(2.8f);
		Assert.True(gui.healthBarfg.activeSelf);
	}

	[Fact]
	public void PlacingDistanceAndNeedleFollowTheCar ()
	{
		SimpleGUI gui = Race(1);
		Run(3);
		frictionEffect car = Player.GetComponent<frictionEffect>();
		// All on checkpoint 0: the two rivals behind on the road do not count.
		Player.transform.position = new Vector3(0, 0, 12);
		Player.rigidbody.velocity = new Vector3(0, 5, 10);
		Engine.Frame(0.02f);
		Assert.Equal("4", gui.playerpos.text);
		Assert.Equal(Quaternion.Euler(0, 0, 150 - 57.5f).z, gui.needleSprite.transform.localRotation.z, 4);

		// Ahead by checkpoint though behind on the road, and ahead on the same checkpoint.
		car.checkPoint = 1;
		gui.allCars[0].checkPoint = 2;
		gui.allCars2[0].checkPoint = 1;
		gui.allCars2[1].checkPoint = 1;
		Engine.Frame(0.02f);
		Assert.Equal("3", gui.playerpos2.text);
		// Distance counts the jump from the origin to z 12 once; nothing has moved the car since.
		Assert.Equal("12m", gui.distance2.text);

		// While a rival crosses a trigger, the placing holds at 3; once cleared, allCars[0] drops
		// back and the placing reads 2.
		AI_Script1.triggercrossed = true;
		gui.allCars[0].checkPoint = 0;
		Engine.Frame(0.02f);
		Assert.Equal("3", gui.playerpos.text);
		AI_Script1.triggercrossed = false;
		Engine.Frame(0.02f);
		Assert.Equal("2", gui.playerpos.text);

		// On checkpoint 6 with two rivals ahead there, the placing stays 3 frame after frame.
		car.checkPoint = gui.allCars[1].checkPoint = gui.allCars[2].checkPoint = 6;
		Run(0.1f);
		Assert.Equal("3", gui.playerpos.text);
	}

	[Fact]
	public void BoostTouchStepsTheCounterAndWraps ()
	{
		SimpleGUI gui = Race(1);
		Run(3);
		// One began touch steps the counter from 0 to 1; from 3 it wraps to 0.
		Touch(TouchPhase.Began);
		Assert.Equal(1, CarControl.switchCounter);
		Assert.True(CarControl.carBoost);
		CarControl.switchCounter = 3;
		Touch(TouchPhase.Began);
		Assert.Equal(0, CarControl.switchCounter);

		// A moved touch, a touch at y 700, a touch while groundhit is set and one while paused all
		// leave the counter at 0.
		Touch(TouchPhase.Moved);
		Touch(TouchPhase.Began, 700);
		CarControl.groundhit = true;
		Touch(TouchPhase.Began);
		CarControl.groundhit = false;
		gui.pause();
		Touch(TouchPhase.Began);
		gui.resume();
		Assert.Equal(0, CarControl.switchCounter);

		// In the editor, mouse button 1 steps the counter in place of a touch.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.mouseButtonDown = 1;
		Engine.Frame(0.02f);
		Assert.Equal(1, CarControl.switchCounter);
	}

	[Fact]
	public void ScreenTintFollowsNitroAndWreck ()
	{
		Race(1);
		frictionEffect car = Player.GetComponent<frictionEffect>();
		CarControl.nitroboost = true;
		Engine.Frame(0.02f);
		Assert.Equal(new Color(0.88f, 0.51f, 0.05f, 0.3f), GUI.color);
		CarControl.nitroboost = false;
		car.wreck = true;
		Engine.Frame(0.02f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), GUI.color);
		car.wreck = false;
		Engine.Frame(0.02f);
		Assert.Equal(Color.white, GUI.color);
	}

	[Fact]
	public void PauseHoldsTimeAndResumeRestoresIt ()
	{
		SimpleGUI gui = Race(1);
		Run(0.5f);
		gui.pause();
		// With timeScale 0 these frames add no game time, so the first red light is still off; one
		// second after resume it is on.
		Run(3);
		Assert.Equal(0, Time.timeScale);
		Assert.False(gui.redLights[0].activeSelf);
		Assert.True(gui.pausePanel.activeSelf && shakerJS.ispause && CarMain.stopContols && gui.MapCamera.GetComponent<SmoothFollowCSharp>().ispause);
		Assert.False(gui.gamePlayPanel.activeSelf || gui.MapCamera.activeSelf);
		Assert.Equal(0, AudioListener.volume);

		// Music must be switched on before resume for the music to restart.
		PlayerPrefs.SetString("MusicOn", "True");
		gui.gamestats.SetActive(true);
		gui.resume();
		Assert.Equal(1, Time.timeScale);
		Assert.True(gui.gamePlayPanel.activeSelf && gui.MapCamera.activeSelf && gui.bgMusic.audio.isPlaying);
		Assert.True(Player.transform.FindChild("Audio").gameObject.activeSelf);
		Assert.False(gui.pausePanel.activeSelf || gui.gamestats.activeSelf || shakerJS.ispause || CarMain.stopContols);
		Assert.Equal(1, AudioListener.volume);
		Run(1);
		Assert.True(gui.redLights[0].activeSelf);
	}

	[Fact]
	public void FinishClearsOrFailsTheMissionByPlaceOnce ()
	{
		AdsManager ads = AdsManager.SharedObject();
		int shown = ads.interstitials;
		SimpleGUI gui = Placed(2, 3);
		// Called twice, yet the cash and the interstitial are counted once.
		gui.levelDialogue();
		gui.levelDialogue();
		Assert.True(gui.levelClearPanel.activeSelf);
		Assert.Equal(6000, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
		Assert.Equal("True", PlayerPrefs.GetString("Level2Clear"));
		Assert.Equal(shown + 1, ads.interstitials);

		// Race wiped the prefs, so this 6000 is earned again, on a fail this time, and Mission
		// stays at 4.
		gui = Placed(4, 3);
		gui.levelDialogue();
		Assert.True(gui.levelFailPanel.activeSelf);
		Assert.False(gui.levelClearPanel.activeSelf);
		Assert.Equal(6000, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal(4, PlayerPrefs.GetInt("Mission"));
		Assert.Equal(shown + 2, ads.interstitials);
	}

	[Fact]
	public void MissionFiveEndsInGameOverWithOneInterstitial ()
	{
		AdsManager ads = AdsManager.SharedObject();
		int shown = ads.interstitials;
		SimpleGUI gui = Race(5);
		Run(3);
		Player.GetComponent<frictionEffect>().lapFinished = true;
		// At 100 health the finished lap shows no fail panel on mission 5; at 99 it does.
		Run(0.1f);
		Assert.False(gui.levelFailPanel.activeSelf);
		Player.GetComponent<CarControl>().currentHealth = 99;
		Run(0.1f);
		Assert.True(gui.levelFailPanel.activeSelf && CarMain.stopContols);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(shown + 1, ads.interstitials);

		gui = Race(5);
		// With the bundle bought, the game over shows no interstitial.
		PlayerPrefs.SetString("bundlePurchased", "true");
		Run(3);
		Player.GetComponent<frictionEffect>().lapFinished = true;
		Player.GetComponent<CarControl>().currentHealth = 50;
		Run(0.1f);
		Assert.True(gui.levelFailPanel.activeSelf);
		Assert.Equal(shown + 1, ads.interstitials);
	}

	[Fact]
	public void MenusReloadTheRaceOrGoToTheSplash ()
	{
		SimpleGUI gui = Placed(2, 1);
		gui.levelDialogue();
		// Loads only queue; loadedLevelName changes at the end of the next frame, and the same HUD
		// stays in place.
		gui.LoadNextLevel();
		Assert.True(Application.isLoadingLevel);
		Engine.Frame(0.02f);
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Mission"));

		// Restart reloads the cleared mission, setting Mission back from 3 to 2.
		gui.Restart();
		Assert.True(Application.isLoadingLevel);
		Engine.Frame(0.02f);
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));

		gui.MainMenu();
		Engine.Frame(0.02f);
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void GameStatsShowPlaceCashDistanceAndNitro ()
	{
		SimpleGUI gui = Race(1);
		PlayerPrefs.SetInt("cashEarned", 2500);
		Run(3);
		frictionEffect.nitoCount = 4;
		// Distance is measured from the origin, where the car stood when its controls were
		// enabled.
		Player.transform.position = new Vector3(0, 0, 42);
		Engine.Frame(0.02f);
		gui.Invoke("ShowGameStats", 0);
		Engine.Frame(0.02f);
		Assert.True(gui.gamestats.activeSelf);
		Assert.Equal("1", gui.playerposStat.text);
		Assert.Equal("$2500", gui.CashStat.text);
		Assert.Equal("42m", gui.distanceStat.text);
		Assert.Equal("4", gui.NitroStat.text);
	}

	[Fact]
	public void ResetButtonSetsTheCarUprightAndSwitchCamerasPausesTheShaker ()
	{
		SimpleGUI gui = Race(1);
		Run(3);
		Player.transform.eulerAngles = new Vector3(30, 90, 170);
		Player.rigidbody.velocity = new Vector3(4, -2, 7);
		// Only the yaw of 90 survives; pitch, roll and velocity go to zero.
		gui.ResetButton();
		Assert.Equal(new Vector3(0, 90, 0), Player.transform.eulerAngles);
		Assert.Equal(Vector3.zero, Player.rigidbody.velocity);
		gui.switchCameras();
		Assert.True(shakerJS.ispause);
	}
}
