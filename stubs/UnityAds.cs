// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network; every placement is ready,
// and a view ends as Finished unless a test's own call sets viewResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static ShowResult viewResult = ShowResult.Finished;

        public static bool IsReady(string placementId = null)
        {
            return true;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + (placementId ?? "video") + " shown");
            options?.resultCallback?.Invoke(viewResult);
        }
    }
}
