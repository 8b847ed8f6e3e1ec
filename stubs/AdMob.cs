// Stand-in for the AdMob plug-in: no ad network; it keeps whether a banner is up and says what
// it shows on the console.
using UnityEngine;

public static class AdMob
{
    static bool hasBanner;

    public static void RequestBanner()
    {
        hasBanner = true;
        Debug.Log("AdMob: banner shown");
    }

    public static void HideBanner()
    {
        if (hasBanner)
            Debug.Log("AdMob: banner hidden");
    }

    public static void DestroyBanner()
    {
        if (hasBanner)
            Debug.Log("AdMob: banner destroyed");
        hasBanner = false;
    }

    public static bool IsInterstitialReady()
    {
        return true;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AdMob: interstitial shown");
    }
}
