// Stand-in for the AnyThink (TopOn) ads SDK (AnyThinkAds.Api): answers a load on the next frame and a show at once through the listener.
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public class ATCallbackInfo { }

    public class ATNativeItemProperty { }

    public interface ATRewardedVideoListener
    {
        void onRewardedVideoAdLoaded(string unitId);
        void onRewardedVideoAdLoadFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayStart(string unitId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayEnd(string unitId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayClosed(string unitId, bool isReward, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayClicked(string unitId, ATCallbackInfo callbackInfo);
        void onReward(string unitId, ATCallbackInfo callbackInfo);
    }

    public class ATSDKAPI
    {
        public static string AppId;
        public static string AppKey;

        public static void setLogDebug(bool isDebug)
        {
        }

        public static void initSDK(string appId, string appKey)
        {
            AppId = appId;
            AppKey = appKey;
        }
    }

    public class ATRewardedVideo
    {
        // Test knobs: a non-null code makes the next load fail with it; LoadCalls counts loads.
        public static string NextLoadFailCode;
        public static int LoadCalls;

        private static ATRewardedVideo s_Instance = new ATRewardedVideo();
        private readonly HashSet<string> ready = new HashSet<string>();
        private ATRewardedVideoListener listener;

        public static ATRewardedVideo Instance
        {
            get { return s_Instance; }
        }

        // Drops the listener, loaded ads and knobs (for tests).
        public static void ResetForTests()
        {
            s_Instance = new ATRewardedVideo();
            NextLoadFailCode = null;
            LoadCalls = 0;
        }

        public void setListener(ATRewardedVideoListener listener)
        {
            this.listener = listener;
        }

        public void loadVideoAd(string placementId, Dictionary<string, string> pairs)
        {
            LoadCalls++;
            string code = NextLoadFailCode;
            NextLoadFailCode = null;
            EngineLoop.RunNextFrame(() =>
            {
                if (code != null)
                {
                    listener?.onRewardedVideoAdLoadFail(placementId, code, "load failed");
                    return;
                }
                ready.Add(placementId);
                listener?.onRewardedVideoAdLoaded(placementId);
            });
        }

        // Showing a placement that is not loaded fails with code "-1"; a shown ad plays to its end, so it rewards.
        public void showAd(string placementId)
        {
            if (!ready.Remove(placementId))
            {
                listener?.onRewardedVideoAdPlayFail(placementId, "-1", "play failed");
                return;
            }
            ATCallbackInfo info = new ATCallbackInfo();
            listener?.onRewardedVideoAdPlayStart(placementId, info);
            listener?.onReward(placementId, info);
            listener?.onRewardedVideoAdPlayEnd(placementId, info);
            listener?.onRewardedVideoAdPlayClosed(placementId, true, info);
        }
    }
}
