/*
 * Waits one second after start, then shows the banner and, once per app run through the shared
 * static flag, an AdMob interstitial.
 */
using UnityEngine;
using System.Collections;

public class DelayedAdsStarter : MonoBehaviour
{
    public static bool aikDafa = true;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Wait());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        AdsManager.SharedObject().ShowBanner();
        if (aikDafa)
        {
            AdsManager.SharedObject().ShowAdmobInterstitial();
            aikDafa = false;
        }
    }
}
