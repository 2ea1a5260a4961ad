// Stand-in for the ad networks (UnityEngine.Advertisements, AppLovin, Vungle). No ads are shown:
// Unity Ads has a rewarded ad ready and reports `result` to the caller on the next frame, never
// inside Show; AppLovin and Vungle have no ad ready.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Settings of the stand-in: whether an ad is ready, and how the next view ends.</summary>
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            var r = result;
            Engine.nextFrame.Add(() => options.resultCallback?.Invoke(r));
        }
    }
}

public static class AppLovin
{
    public static bool IsIncentInterstitialReady() => false;
    public static void ShowRewardedInterstitial() { }
}

public static class Vungle
{
    public static bool isAdvertAvailable(string placementID) => false;
    public static void playAd(string placementID) { }
}
