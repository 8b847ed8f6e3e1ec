// Stand-in for the AppLovin plug-in: no ad network. Showing an ad sends the SDK's events, by
// SendMessage("onAppLovinEventReceived"), to the object named by SetUnityAdListener.
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool interstitialReady, rewardedReady;

    /// <summary>
    /// Empty here, so the key and InitializeSdk reach nothing, whereas the plug-in passes them to
    /// the native AppLovin SDK.
    /// </summary>
    public static void SetSdkKey(string sdkKey)
    {
    }

    public static void InitializeSdk()
    {
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        interstitialReady = true;
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedReady = true;
    }

    public static bool HasPreloadedInterstitial()
    {
        return interstitialReady;
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewardedReady;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin: interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    public static void ShowRewardedInterstitial()
    {
        rewardedReady = false;
        Debug.Log("AppLovin: rewarded video shown");
        Send("VIDEOBEGAN");
        Send("REWARDAPPROVEDINFO|1|Coins");
        Send("VIDEOSTOPPED");
    }

    public static void ShowAd(float x, float y)
    {
        Debug.Log("AppLovin: banner shown");
    }

    public static void HideAd()
    {
        Debug.Log("AppLovin: banner hidden");
    }

    static void Send(string ev)
    {
        GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev);
    }
}
