/*
 * Checks the native-facing managers against test doubles. The Android bridge, the rewarded-video
 * SDK, the analytics API and the notification manager record what they receive, and each test
 * asserts on those records or on events raised through GI.evtMgr. Setup resets the engine and
 * starts the managers with a per-test persistent data folder. The doubles keep static state, so
 * tests reset them explicitly.
 */
using AnyThinkAds.Api;
using Game.Platform;
using Game.ThinkData;
using NotificationFramework;
using ThinkingAnalytics;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlatformTests
    {
        /// <summary>
        /// Managers are started only after the persistent data path is set, so they use this test's
        /// folder.
        /// </summary>
        private static void Setup()
        {
            Engine.Reset();
            EngineSettings.persistentDataPath = Engine.TempDir("platform");
            Engine.StartManagers();
        }

        [Fact]
        public void PlatformMessageBecomesEventAndCallsReachBridge()
        {
            Setup();
            Assert.Same(GameObject.Find("PlatformMgr").GetComponent<PlatformMgr>(), GI.platformMgr);
            Assert.True(GI.platformMgr.isAndroid);
            object got = null;
            GI.evtMgr.On(12, (v, a) => got = v);
            // The text before the pipe is parsed as the event id and the rest becomes the event
            // value; a non-numeric id throws FormatException.
            GI.platformMgr.OnRecvPlatformMsg("12|abc");
            Assert.Equal("abc", got);
            Assert.Throws<FormatException>(() => GI.platformMgr.OnRecvPlatformMsg("x|y"));

            var activity = new AndroidJavaObject("activity");
            AndroidJavaObject.calls.Clear();
            AndroidJavaObject.answer = c => c.method == "GetChannel" ? "ch1" : activity;
            // CallStringMethod first gets currentActivity and then calls the method on it with the
            // given argument, so those are the last two recorded calls.
            Assert.Equal("ch1", GI.platformMgr.CallStringMethod("GetChannel", "arg"));
            var call = AndroidJavaObject.calls.Last();
            Assert.Equal(("call", "GetChannel", "arg"), (call.kind, call.method, (string)call.args.Single()));
            Assert.Equal("currentActivity", AndroidJavaObject.calls[^2].method);
            AndroidJavaObject.answer = c => c.method == "GetChannel" ? throw new InvalidOperationException("java") : activity;
            // A Java exception is caught and turned into an empty string.
            Assert.Equal("", GI.platformMgr.CallStringMethod("GetChannel", "arg"));

            // On Android P the notch height is the safe area's inset, not the Java value.
            EngineSettings.safeArea = new Rect(0, 0, 720, 1200);
            AndroidJavaObject.answer = c => c.method == "GetNotchData" ? 30 : c.method == "IsAndroidP" ? true : activity;
            float notch = -1;
            UI.Common.NotchUtils.GetNotchHeight(h => notch = h);
            Assert.Equal(80f, notch);
            // When the player's activity cannot be read, the callback still gets 0.
            AndroidJavaObject.answer = c => c.method == "currentActivity" ? throw new InvalidOperationException("no player") : null;
            UI.Common.NotchUtils.GetNotchHeight(h => notch = h);
            Assert.Equal(0f, notch);
        }

        [Fact]
        public void RewardedVideoLoadShowAndLoadFailure()
        {
            // The SDK double's counters and failure code are static, so they are cleared before
            // the managers start.
            ATRewardedVideo.ResetForTests();
            Setup();
            var events = new List<(int, object)>();
            foreach (NotifyType n in Enum.GetValues(typeof(NotifyType)))
                GI.evtMgr.On((int)n, (v, a) => events.Add(((int)a, v)), (int)n);
            GI.adMgr.InitTopOnSDK("app1", "key1");
            Assert.Equal(("app1", "key1"), (ATSDKAPI.AppId, ATSDKAPI.AppKey));

            GI.adMgr.LoadVideo("p1");
            GI.adMgr.LoadVideo("p1");
            // A second LoadVideo while one is pending does not start another load.
            Assert.Equal(1, ATRewardedVideo.LoadCalls);
            Assert.False(GI.adMgr.HasReady());
            Engine.Frames(1);
            // The loaded state becomes visible only after a frame.
            Assert.True(GI.adMgr.HasReady());
            GI.adMgr.ShowVideo("s");
            // Showing raises AD_START and then SHOW, which carries the SDK's callback info, and
            // uses up the ready video.
            Assert.Equal(new[] { (int)NotifyType.AD_START, (int)NotifyType.SHOW }, events.Select(e => e.Item1));
            Assert.IsType<ATCallbackInfo>(events[1].Item2);
            Assert.False(GI.adMgr.HasReady());

            events.Clear();
            ATRewardedVideo.NextLoadFailCode = "3001";
            GI.adMgr.LoadVideo("p1");
            Engine.Frames(1);
            // A failed load reports AD_FAIL with the error code followed by "load failed";
            // afterwards LoadVideo starts a new load, making three loads in all.
            Assert.Equal(((int)NotifyType.AD_FAIL, (object)"3001load failed"), events.Single());
            GI.adMgr.LoadVideo("p1");
            Assert.Equal(3, ATRewardedVideo.LoadCalls);
        }

        [Fact]
        public void AnalyticsEventsUserPropsAndDynamicProps()
        {
            Setup();
            ThinkingAnalyticsAPI.ClearRecords();
            // After Init alone the dynamic properties are registered when first set.
            var viaInit = new ThinkDataMgr();
            viaInit.Init("u0");
            viaInit.SetDynamicProps(1, 2.5, 3, 4, 5, 6, 7, 8);
            Assert.Equal(3, ThinkingAnalyticsAPI.DynamicSuperProperties.GetDynamicSuperProperties()["level_"]);
            var td = ThinkDataMgr.Instance;
            td.Init("u1");
            // Start sets the account id and turns on all automatic tracking.
            td.Start("d1");
            Assert.Equal("d1", ThinkingAnalyticsAPI.AccountId);
            Assert.Equal(AUTO_TRACK_EVENTS.ALL, ThinkingAnalyticsAPI.AutoTrackEvents);

            // Arguments come as key/value pairs; a value containing | is split into a list, and
            // numbers stay numbers.
            td.Event("e", "k", "a|b", "n", 3);
            var r = ThinkingAnalyticsAPI.Records.Last();
            Assert.Equal(("Track", "e"), (r.Method, r.EventName));
            Assert.Equal(new List<string> { "a", "b" }, r.Properties["k"]);
            Assert.Equal(3, r.Properties["n"]);
            td.UserSet("lv", 5);
            td.UserAdd("gold", 10, "gem", 2);
            var u = ThinkingAnalyticsAPI.Records.TakeLast(2).ToList();
            Assert.Equal(("UserSet", 5), (u[0].Method, (int)u[0].Properties["lv"]));
            // UserAdd with two pairs records one call that holds both properties.
            Assert.Equal(("UserAdd", 2, 2), (u[1].Method, u[1].Properties.Count, (int)u[1].Properties["gem"]));

            PlayerPrefs.SetInt("lua_abtest_index", 2);
            // abtest_ is read from the lua_abtest_index preference, and cost is stored as a float.
            td.SetDynamicProps(1, 2.5, 3, 4, 5, 6, 7, 8);
            var props = ThinkingAnalyticsAPI.DynamicSuperProperties.GetDynamicSuperProperties();
            var want = new Dictionary<string, object> { ["channel_"] = 1, ["cost_"] = 2.5f, ["level_"] = 3, ["power_"] = 4,
                ["gold_"] = 5, ["diamond_"] = 6, ["explore_"] = 7, ["online_time_"] = 8, ["abtest_"] = 2 };
            Assert.Equal(want, props);
            // A call with seven values leaves the registered properties unchanged.
            td.SetDynamicProps(9, 9, 9, 9, 9, 9, 9);
            Assert.Equal(want, ThinkingAnalyticsAPI.DynamicSuperProperties.GetDynamicSuperProperties());
        }

        [Fact]
        public void NotificationsScheduleFailAndCancel()
        {
            // With instance cleared, the first send creates the manager.
            NotificationsMgr.instance = null;
            using var logs = new Engine.Logs();
            DateTime before = DateTime.Now;
            int id = NotificationsUtils.SendNotificationBySeconds("T", "B", 60, "c");
            var p = NotificationsMgr.instance.PendingNotifications.Single();
            var n = p.Notification;
            // The notification keeps the returned id, auto-cancels and is rescheduled; its
            // delivery time is 60 seconds after the call, bounded by clock readings taken before
            // and after it.
            Assert.Equal((id, "T", "B", "c", true, true), (n.Id.Value, n.Title, n.Body, n.Group, n.ShouldAutoCancel, p.Reschedule));
            Assert.NotEqual(0, id);
            Assert.InRange(n.DeliveryTime.Value, before.AddSeconds(60), DateTime.Now.AddSeconds(60));
            NotificationsUtils.CancelNotification(id);
            Assert.Empty(NotificationsMgr.instance.PendingNotifications);

            NotificationsMgr.CreateReturnsNull = true;
            try
            {
                // When creation fails, the send returns 0, logs an error and schedules nothing;
                // the finally block restores the static flag for later tests.
                Assert.Equal(0, NotificationsUtils.SendNotificationBySeconds("T2", "B2", 5, "c"));
                Assert.Contains("Error IGameNotification Create Failure!!!", logs);
                Assert.Empty(NotificationsMgr.instance.PendingNotifications);
            }
            finally
            {
                NotificationsMgr.CreateReturnsNull = false;
            }
        }
    }
}
