// Stand-in for the Chartboost SDK (ChartboostSDK): no ad network; an interstitial cached at a
// location is ready there until it is shown.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenuStart,
        MainMenuEnd
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                Debug.Log("Chartboost: interstitial shown at " + location);
        }
    }
}
