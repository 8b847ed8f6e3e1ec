/*
 * Puts several ad networks behind button methods: Chartboost interstitials at two main-menu
 * locations, AdMob banner and interstitial, AppLovin interstitial, rewarded and banner, and Unity
 * Ads videos. Start caches both Chartboost ads. Each show method shows a ready ad, or for
 * Chartboost requests one for a later call. The simple and rewarded objects are hidden by most
 * show methods and turned back on by EnableSimple, EnableRewarded or ShowUnity. A finished Unity
 * rewarded video reaches Data.RewardedAdWatched through HandleShowResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour 
{
    public GameObject simple, rewarded;
    // Use this for initialization
    void Start ()
    {
        // A cache is requested only when no ad is held for that location.
        if (!ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuStart))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenuStart);
            Debug.Log("Cache ChartBoost MM Start");
        }
            

        if (!ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuEnd))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenuEnd);
            Debug.Log("Cache ChartBoost MM End");
        }
    }


    // Update is called once per frame
    void Update () 
	{
		
	}



    public void ChartBoostMMEnd()
    {
        Debug.Log("ChartBoost MainMenuEnd");
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuEnd))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenuEnd);
            Debug.Log("ChartBoost Shown MainMenuEnd");
        }
        else
        {
            Debug.Log("ChartBoost not available MainMenuEnd");
            // With nothing cached, this call shows no ad but requests one, so a later call can
            // show it.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenuEnd);
        }
    }

    public void ChartBoost()
    {
        Debug.Log("ChartBoost MainMenuStart");
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuStart))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenuStart);
            Debug.Log("ChartBoost Shown MainMenuStart");
        }
        else
        {
            Debug.Log("ChartBoost not available MainMenuStart");
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenuStart);
        }
    }
    public void AdMobBanner()
    {
		AdMob.RequestBanner();
    }

    public void AdMobInterstitial()
    {
        // When no interstitial is ready, nothing is shown and nothing is requested.
        if (AdMob.IsInterstitialReady())
        {
            AdMob.ShowInterstitial();
        }
    }

    
    public void HideAdMobBanner()
    {
        AdMob.HideBanner();
    }

    public void DestroyAdMobBanner()
    {
		AdMob.DestroyBanner();
    }

    public void ShowAppLovin()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }

    public void ShowVungle()
    {

        rewarded.SetActive(false);
        simple.SetActive(false);

    }

    public void ShowAppLovinRewarded()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);

        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }


    public void ShowAppLovinBanner()
    {
        AppLovin.ShowAd(-10000, -50000);
    }

    public void HideAppLovinBanner()
    {
        AppLovin.HideAd();
    }

    public void DestroyAppLovinBanner()
    {
    }

    public void ShowUnity()
    {
        
        rewarded.SetActive(false);
        simple.SetActive(false);

        // simple is turned on only when a default Unity ad is ready to show. No result callback is
        // set, so this ad never grants a reward.
        if (Advertisement.IsReady())
        {
            simple.SetActive(true);
            Advertisement.Show();
        }     
    }

    public void VungleRewarded()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);

    }
    public void EnableRewarded()
    {
        
            rewarded.SetActive(true);

    }
    public void EnableSimple()
    {

        simple.SetActive(true);

    }

    public void ShowUnityRewardedAd()
    {
   
        rewarded.SetActive(false);
        simple.SetActive(false);

        // The same placement name must be used for the ready check and for Show.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            }; 

            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Tries Unity Ads first and falls back to AppLovin's rewarded ad. If neither is ready, nothing
    /// happens. Unlike ShowUnityRewardedAd, this leaves simple and rewarded as they are.
    /// </summary>
    public void ShowRewardedAd()
    {
       
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else
        {
            
        }
    }



    /// <summary>
    /// Only Finished grants the reward. Skipped and failed views only log.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
		        Data.RewardedAdWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
			   
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
