/*
 * Keeps its object across scene loads and provides static hooks for purchase and ad code. Coin
 * grants only log, unlocking all also removes ads, and a watched rewarded ad turns on the rewarded
 * object in ShowAds.
 */
using UnityEngine;

public class Data : MonoBehaviour
{	
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(this.gameObject);
	}

    public static void CoinsAddition(int coins)
    {
        Debug.Log (coins + " Coins Added");
    }

    public static void UnlockAllPurchased()
    {
        RemoveAdsPurchased();
        Debug.Log("Unlock All Purchased");
    }



    public static void RemoveAdsPurchased()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.Save();
		// The RemoveAds flag is saved before the banner is destroyed.
		AdMob.DestroyBanner ();
        Debug.Log("Remove Ads Purchased");
    }

    //Reward


    public static void RewardedAdWatched()
    {
        Debug.Log("Reward Received");
        // An object named Canvas with a ShowAds component must exist in the current scene, or the
        // GetComponent call on a null Find result throws.
        GameObject.Find("Canvas").GetComponent<ShowAds>().EnableRewarded();
    }

    // Update is called once per frame
    void Update () 
    {
		
	}
}
