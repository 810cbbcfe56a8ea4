using System.Collections.Generic;
using System.Reflection;
using Game.Scene.Ani;
using UnityEngine;
using Xunit;
using AnimationEvent = Game.Scene.Ani.AnimationEvent;

namespace Tests
{
    public class Issue8AnimationTests
    {
        static void Boot()
        {
            Engine.Reset();
            foreach (var t in new[] { typeof(GI), typeof(UB) })
            {
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    f.SetValue(null, null);
                }
            }
            GI.InstMgrs();
            GI.Init();
            GI.timerMgr.StartUpdate();
        }

        // A pooled body under url "hero" with an Animation holding clips of the given lengths.
        static GameObject PoolBody(params (string name, float len)[] clips)
        {
            var body = new GameObject("hero");
            var anim = body.AddComponent<Animation>();
            foreach (var (name, len) in clips)
            {
                anim.AddClip(new AnimationClip { length = len }, name);
            }
            anim.clip = anim.GetClip(clips[0].name);
            GI.soMgr.RecycleSceneGo("hero", body);
            return body;
        }

        static List<string> Record(SceneBase.SceneObjects.SceneObject so)
        {
            var log = new List<string>();
            so.evtCtrl.On(AnimationEvent.AnimationStart, (v, p) => { var d = (AniEventData)v; log.Add("start " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationChange, (v, p) => { var d = (AniChangeEventData)v; log.Add("change " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationEnd, (v, p) => { var d = (AniEventData)v; log.Add("end " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationNameNotExist, (v, p) => log.Add("missing " + ((AniIsNullEventData)v).playAnimName));
            return log;
        }

        [Fact]
        public void AnimationObjectPlaysClipsAndRaisesEvents()
        {
            Boot();
            var obj = GI.soMgr.GetFreeObj<AnimationObject>();
            obj.Init();
            var log = Record(obj);
            obj.PlayLoopAnimation("idle");
            PoolBody(("idle", 1f), ("attack", 0.45f));
            obj.SetModelUrl("hero");
            Assert.Empty(log);
            Engine.Frames(2, 0.1f);
            Assert.Equal(new[] { "start >idle", "change >idle" }, log);
            Assert.True(obj.GetAnimation().IsPlaying("idle"));

            log.Clear();
            obj.PlayOnceAnimation("attack");
            obj.PlayAnimation("fly", 0.1f);
            Engine.Frames(6, 0.1f);
            Assert.Equal(new[] { "start idle>attack", "change idle>attack", "missing fly", "end idle>attack" }, log);

            log.Clear();
            obj.PlayLoopAnimation("idle");
            obj.PlayBackAnimation("attack", 0.1f);
            Engine.Frames(1, 0.1f);
            Assert.Equal(new[] { "start attack>idle", "change attack>idle", "start idle>attack", "change idle>attack" }, log);
            Assert.Equal(0.35f, obj.GetAnimation()["attack"].time, 3);
            Engine.Frames(5, 0.1f);
            Assert.Equal("end idle>attack", log[^1]);

            obj.PauseAnimation();
            Assert.False(obj.IsAnimationPlay());
            obj.ContinueAnimation();
            Assert.True(obj.GetAnimation().IsPlaying("idle"));
        }
    }
}
