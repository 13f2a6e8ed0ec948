// A stand-in for the ad plug-in's manager, not the plug-in: it shows no ad and only counts what the
// game asked it to show.
public class AdsManager
{
	static readonly AdsManager shared = new AdsManager();

	/// <summary>
	/// How many banners and interstitials the game has asked for.
	/// </summary>
	public int banners, interstitials;

	public static AdsManager SharedObject () { return shared; }

	public void ShowBanner () { banners++; }

	public void ShowAdmobInterstitial () { interstitials++; }
}
