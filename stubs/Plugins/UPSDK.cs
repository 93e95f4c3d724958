// Stand-in for the UPLTV ad SDK (Polymer.UPSDK). An ad is always ready. Showing a rewarded ad raises,
// at the end of the frame (the SDK answers asynchronously, after the caller has subscribed), its open,
// given (reward) and close callbacks in that order; an interstitial only prints.
using System;

namespace Polymer
{
    public class UPSDK
    {
        public static Action<string, string> UPRewardDidOpenCallback;
        public static Action<string, string> UPRewardDidCloseCallback;
        public static Action<string, string> UPRewardDidGivenCallback;

        static UPSDK()
        {
            StandIn.Engine.Resetting += () => UPRewardDidOpenCallback = UPRewardDidCloseCallback = UPRewardDidGivenCallback = null;
        }

        public static void initPolyAdSDK(int zone) => StandIn.Engine.Log("UPSDK: init (zone " + zone + ", stand-in: ads always ready)");

        public static bool isRewardReady() => true;
        public static bool isInterstitialReady(string cpPlaceId) => true;

        public static void showRewardAd(string cpPlaceId)
        {
            StandIn.Engine.Log("UPSDK: show rewarded ad " + cpPlaceId);
            StandIn.FrameQueue.Later(() =>
            {
                UPRewardDidOpenCallback?.Invoke(cpPlaceId, "open");
                UPRewardDidGivenCallback?.Invoke(cpPlaceId, "given");
                UPRewardDidCloseCallback?.Invoke(cpPlaceId, "close");
            });
        }

        public static void showIntersitialAd(string cpPlaceId) => StandIn.Engine.Log("UPSDK: show interstitial ad " + cpPlaceId);
    }
}
