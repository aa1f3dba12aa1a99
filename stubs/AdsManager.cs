// Stand-in for the ad service (banners and interstitials), which is not rebuilt here: it shows nothing and
// pays nothing; each call writes one line naming itself to the log, so a run shows when an ad would appear.
using System;
using System.Runtime.CompilerServices;

public enum AdsTypeAndDefaultSetting
{
	levelcomplete
}

public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager ();

	static void Log (string detail = "", [CallerMemberName] string call = "")
	{
		Console.WriteLine ("ad: " + call + detail);
	}

	public void ShowAdmobSmallBannerTopLeft () { Log (); }
	public void ShowAdmobSmallBannerTopRight () { Log (); }
	public void HideAdmobSmallBannerAtTopLeft () { Log (); }
	public void HideAdmobSmallBannerAtTopRight () { Log (); }
	public void HideAdmobLargeBannerAtBottomLeft () { Log (); }
	public void HideAdmobLargeBannerAtBottomRight () { Log (); }

	public void ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting type)
	{
		Log (" " + type);
	}
}
