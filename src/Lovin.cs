/*
 * Starts the AppLovin SDK with the static sdkKey, preloads rewarded and interstitial ads, and
 * reacts to the event strings the SDK sends back. A reward event grants through Data and reloads
 * the rewarded ad. Display events mute audio and hide events restore it.
 */
using UnityEngine;

public class Lovin : MonoBehaviour {

	public static string sdkKey;
	public static bool rewardedAd, simpleAd;
	void Awake ()
	{
		
	}
    void Start() {
        DontDestroyOnLoad(this.gameObject);

        // sdkKey must be set before this Start runs, because it is read only once here.
        AppLovin.SetSdkKey(sdkKey);
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        // Events arrive as messages addressed to this object's name and land in
        // onAppLovinEventReceived, so the object must keep that name.
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.PreloadInterstitial();
    }

    void onAppLovinEventReceived(string ev)
    {
       
            if (ev.Contains("REWARDAPPROVEDINFO"))
            {
                PlayerPrefs.SetString("a", "rewarded ad is called");
                // Reward events are split on '|'. Fields 1 and 2 are the amount and the type, so a
                // message with fewer than three parts, or a non-numeric amount, throws.
                string[] rewardData = ev.Split('|');
                double amountEarned = double.Parse(rewardData[1]);
                string rewardType = rewardData[2];

                Data.RewardedAdWatched();
                // The rewarded ad is reloaded after each reward, so the next one can load.
                AppLovin.LoadRewardedInterstitial();
            }

            if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
            {
                AppController.adShowing = false;
                AudioListener.volume = 0;
            }

            if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
            {
                AppController.adShowing = true;
                AudioListener.volume = 1;
            }


            if (string.Equals(ev, "LOADEDINTER"))
            {
            }

            if (string.Equals(ev, "LOADFAILED"))
            {
                AppLovin.LoadRewardedInterstitial();
                //If our ad has failed to load, try to reload it here.
            }
        
    }

    // Update is called once per frame
    void Update () {
	
	}
}
