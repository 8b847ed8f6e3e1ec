using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : WorldTest
{
    public AdsTests()
    {
        Play("load ambulance", "wait 0.1");
    }

    [Fact]
    public void FinishedUnityRewardedViewShowsTheRewardedObject()
    {
        Play("click Canvas ShowUnityRewardedAd");
        Assert.True(Find("Rewarded").activeSelf);
        Assert.Contains("Reward Received", console.ToString());
    }

    [Fact]
    public void SkippedOrFailedViewGrantsNothing()
    {
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // Both outcomes run in one test, so Rewarded must stay inactive after each, and the
            // console check after the loop covers the skipped and the failed view together.
            Advertisement.viewResult = result;
            Play("click Canvas ShowUnityRewardedAd");
            Assert.False(Find("Rewarded").activeSelf);
        }
        Assert.DoesNotContain("Reward Received", console.ToString());
    }

    [Fact]
    public void UnitySimpleAdShowsTheSimpleObjectWithoutReward()
    {
        Play("click Canvas ShowUnity");
        Assert.True(Find("Simple").activeSelf);
        Assert.False(Find("Rewarded").activeSelf);
    }

    [Fact]
    public void AppLovinRewardedViewRewardsAndAsksForTheNextAd()
    {
        Play("click Canvas ShowAppLovinRewarded");
        Assert.True(Find("Rewarded").activeSelf);
        Assert.True(AppLovin.IsIncentInterstitialReady());
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void LoadFailedAsksForANewRewardedAd()
    {
        GameObject lovin = Find("Lovin");
        lovin.SetActive(false);
        // The rewarded show is asked for while Lovin is inactive, and no incentivised ad may be
        // ready until LOADFAILED reaches Lovin's handler through SendMessage.
        AppLovin.ShowRewardedInterstitial();
        lovin.SetActive(true);
        Assert.False(AppLovin.IsIncentInterstitialReady());
        lovin.SendMessage("onAppLovinEventReceived", "LOADFAILED");
        Assert.True(AppLovin.IsIncentInterstitialReady());
    }

    [Fact]
    public void SoundIsMutedWhileAnAdShowsAndBackAfter()
    {
        // The event goes straight to Lovin's handler, so the mute is seen before any button is
        // clicked; the two clicks after it must end with the volume back at 1.
        Find("Lovin").SendMessage("onAppLovinEventReceived", "DISPLAYEDINTER");
        Assert.Equal(0f, AudioListener.volume);
        Play("click Canvas ShowAppLovin", "click Canvas ShowAppLovinBanner");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("AppLovin: interstitial shown", console.ToString());
        Assert.Contains("AppLovin: banner shown", console.ToString());
    }

    [Fact]
    public void AdMobBannerAndInterstitial()
    {
        Play("click Canvas AdMobBanner", "click Canvas HideAdMobBanner", "click Canvas DestroyAdMobBanner", "click Canvas AdMobInterstitial");
        // Console.WriteLine ends lines with Environment.NewLine, so carriage returns are stripped
        // before the four messages are matched as one ordered block.
        Assert.Contains("AdMob: banner shown\nAdMob: banner hidden\nAdMob: banner destroyed\nAdMob: interstitial shown", console.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ChartboostShowsWhatIsCachedElseCachesForTheNextCall()
    {
        Play("click Canvas ChartBoostMMEnd");
        Assert.Contains("ChartBoost Shown MainMenuEnd", console.ToString());
        Assert.False(Chartboost.hasInterstitial(CBLocation.MainMenuEnd));

        // The first click used up the cached ad, so this one finds none, logs that and leaves a
        // new one cached.
        Play("click Canvas ChartBoostMMEnd");
        Assert.Contains("ChartBoost not available MainMenuEnd", console.ToString());
        Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenuEnd));
    }
}
