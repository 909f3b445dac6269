// Stand-in for the Unity Ads service (UnityEngine.Advertisements): shows nothing, prints which ad
// it stands for, and reports the ad as watched to the result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("Ad: " + placementId + " (stand-in: nothing shown)");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
