// Stand-in for the ad plugin's AdsManager (AdMob, Chartboost, Heyzap, Leadbolt): a service, not
// rebuilt. It shows nothing; each call is recorded in AdsManager.calls for the host to read.
using System.Collections.Generic;

public class AdsManager
{
	static AdsManager shared;
	/// <summary>Each call made, by name, in order.</summary>
	public static readonly List<string> calls = new List<string>();

	public string admobBannerID;
	public string admobIntertitialID;
	public bool showBannerAtTop;
	public string ChartboostAppID;
	public string ChartboostAppSignature;
	public string LeadboltApiKey;
	public string HeyzapPublisherID;

	public static AdsManager SharedObject () { return shared ?? (shared = new AdsManager()); }

	public void Initialize () { calls.Add("Initialize"); }
	public void ShowBanner () { calls.Add("ShowBanner"); }
	public void HideBanner () { calls.Add("HideBanner"); }
	public void ShowAdmobInterstitial () { calls.Add("ShowAdmobInterstitial"); }
	public void ShowChartboostInterstitial () { calls.Add("ShowChartboostInterstitial"); }
	public void ShowHeyzapInterstitial () { calls.Add("ShowHeyzapInterstitial"); }
}
