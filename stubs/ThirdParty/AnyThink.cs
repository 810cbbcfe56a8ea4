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
        public static bool LogDebug;
        public static string AppId;
        public static string AppKey;

        public static void setLogDebug(bool isDebug)
        {
            LogDebug = isDebug;
        }

        public static void initSDK(string appId, string appKey)
        {
            AppId = appId;
            AppKey = appKey;
        }
    }

    public class ATRewardedVideo
    {
        // Test knobs: a non-null code makes the next load / show fail with it; Rewarded is what a show reports; LoadCalls counts loads.
        public static string NextLoadFailCode;
        public static string NextShowFailCode;
        public static bool Rewarded = true;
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
            NextShowFailCode = null;
            Rewarded = true;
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

        // Showing a placement that is not loaded fails with code "-1".
        public void showAd(string placementId)
        {
            string code = NextShowFailCode;
            NextShowFailCode = null;
            if (code == null && (placementId == null || !ready.Contains(placementId)))
            {
                code = "-1";
            }
            if (code != null)
            {
                listener?.onRewardedVideoAdPlayFail(placementId, code, "play failed");
                return;
            }
            ready.Remove(placementId);
            ATCallbackInfo info = new ATCallbackInfo();
            bool rewarded = Rewarded;
            listener?.onRewardedVideoAdPlayStart(placementId, info);
            if (rewarded)
            {
                listener?.onReward(placementId, info);
            }
            listener?.onRewardedVideoAdPlayEnd(placementId, info);
            listener?.onRewardedVideoAdPlayClosed(placementId, rewarded, info);
        }
    }
}
