/*
 * Loads and shows rewarded video ads through the ad SDK and turns its callbacks into game events.
 * LoadVideo remembers the placement and starts one load at a time. The nested listener flips the
 * shared isLoading and isAdReady flags as the SDK reports progress, HasReady exposes readiness,
 * and ShowVideo plays the last placement loaded. The listener reaches its manager through
 * GI.adMgr, so it updates whichever instance that holds.
 */
using AnyThinkAds.Api;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Platform
{
    public class AdMgr
    {
        private const string PLACEMENT_ID = "YOUR_PLACEMENT_ID";


        private ATCallbackListener callbackListener;

        private string mPlacementId;

        private bool isAdReady;

        private bool isLoading;



        public void Init()
        {



        }

        public void InitTopOnSDK(string appid,string appkey)
        {
           
            Debug.Log("初始化广告");
            if (!GameConst.UpdateMode)
            {
                // Verbose SDK logging is on except in update mode.
                ATSDKAPI.setLogDebug(true);

            }
            ATSDKAPI.initSDK(appid, appkey);

        }

        public void LoadVideo(string placementId)
        {
            // A second call while a load is pending is dropped, even for a different placement;
            // the flag clears only on the loaded or load-fail callback.
            if (isLoading)
            {
                return;
            }
            isLoading = true;
            Debug.Log("加载广告");
            mPlacementId = placementId;
            // The listener is created and registered once on the shared rewarded video instance
            // and reused for later loads.
            if (callbackListener == null)
            {
                callbackListener = new ATCallbackListener();

                Debug.Log("Developer init video....unitid:" + mPlacementId);
                ATRewardedVideo.Instance.setListener(callbackListener);
            }


            var extra = new Dictionary<string, string>();

            ATRewardedVideo.Instance.loadVideoAd(mPlacementId, extra);


        }


        public void ShowVideo(string sceneid)
        {

            Debug.Log("Developer show video....播放广告");
            ATRewardedVideo.Instance.showAd(mPlacementId);
        }


        public bool HasReady()
        {
            return isAdReady;
        }


        private class ATCallbackListener : ATRewardedVideoListener
        {
            public void onRewardedVideoAdLoaded(string unitId)
            {
                Debug.Log("Developer onRewardedVideoAdLoaded------");
                

                GI.adMgr.isLoading = false;

                // Ready stays true until playback starts, so HasReady reports a loaded ad that
                // hasn't been shown yet.
                GI.adMgr.isAdReady = true;
            }

            public void onRewardedVideoAdLoadFail(string unitId, string code, string message)
            {
                Debug.Log("Developer onRewardedVideoAdLoadFail------:code" + code + "--message:" + message);
                // Code and message are joined with no separator into the AD_FAIL payload.
                GI.evtMgr.Event((int)NotifyType.AD_FAIL, code + message);
                GI.adMgr.isLoading = false;
            }

            public void onRewardedVideoAdPlayStart(string unitId, ATCallbackInfo callbackInfo)
            {
                Debug.Log("Developer onRewardedVideoAdPlayStart------");

                GI.adMgr.isAdReady = false;

                GI.evtMgr.Event((int)NotifyType.AD_START, callbackInfo);


            }

            public void onRewardedVideoAdPlayEnd(string unitId, ATCallbackInfo callbackInfo)
            {
                Debug.Log("Developer onRewardedVideoAdPlayEnd------");



            }

            public void onRewardedVideoAdPlayFail(string unitId, string code, string message)
            {
                Debug.Log("Developer onRewardedVideoAdPlayFail------code:" + code + "---message:" + message);

                // Play failures send only the code, under ERROR.
                GI.evtMgr.Event((int)NotifyType.ERROR, code);

            }

            public void onRewardedVideoAdPlayClosed(string unitId, bool isReward, ATCallbackInfo callbackInfo)
            {
                Debug.Log("Developer onRewardedVideoAdPlayClosed------isReward:" + isReward);

                // Only a rewarded close raises SHOW. A close without reward starts a new load of
                // the same placement, while a rewarded close doesn't reload.
                if (isReward)
                {
                    GI.evtMgr.Event((int)NotifyType.SHOW, callbackInfo);
                }
                else
                {

                    if (!string.IsNullOrEmpty(GI.adMgr.mPlacementId))
                    {
                        GI.adMgr.LoadVideo(GI.adMgr.mPlacementId);
                    }

                }


            }

            public void onRewardedVideoAdPlayClicked(string unitId, ATCallbackInfo callbackInfo)
            {
                Debug.Log("Developer onRewardVideoAdPlayClicked------");

            }

            public void onReward(string unitId, ATCallbackInfo callbackInfo)
            {
                Debug.Log("Developer onReward------");
            }
        }
    }
}
