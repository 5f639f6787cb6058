using UnityEngine;

public class adsInitialize : MonoBehaviour {

    private static bool once = true;

	// Use this for initialization
	void Start () {
        AdsManager AdsMgr = AdsManager.SharedObject();

        // Set the Ad Unit ID
        AdsMgr.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        //Ad will be shown at top.
        AdsMgr.showBannerAtTop = true;

        // Set the AdMob Intertitial ID
        AdsMgr.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

        //Set Chartboost app ID and app signature
        AdsMgr.ChartboostAppID = "YOUR_CHARTBOOST_APP_ID";
        AdsMgr.ChartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

        //Set leadbolt api key
        AdsMgr.LeadboltApiKey = "YOUR_LEADBOLT_API_KEY";

        // Set publisher id for heyzap
        AdsMgr.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

        // Call Initialize.
        AdsMgr.Initialize();

        // Ads are requested only after Initialize, once the IDs above are set.
        AdsManager.SharedObject().ShowBanner();
        // The flag is static, so reloading this scene reruns Start, but the interstitial shows
        // only the first time.
        if (once)
        {
            AdsManager.SharedObject().ShowAdmobInterstitial();
            once = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
