/*
 * Checks the animation layer. Each test first calls Engine.Boot or Engine.Reset, builds game
 * objects with components, advances time in fixed steps with Engine.Frames and asserts on clip
 * states, transforms and logged events. PoolBody parks a prepared body in the scene-object pool
 * under url "hero" so that a later SetModelUrl("hero") can pick it up. Record subscribes to an
 * object's animation events and returns the list their handlers append to. In most tests the order
 * is: get the object, Init, pool a body, set the url, then play and step frames.
 */
using System.Collections.Generic;
using Game.Scene.Ani;
using UnityEngine;
using Xunit;
using AnimationEvent = Game.Scene.Ani.AnimationEvent;

namespace Tests
{
    public class AnimationTests
    {
        // A pooled body under url "hero" with an Animation holding clips of the given lengths.
        static GameObject PoolBody(params (string name, float len)[] clips)
        {
            var body = new GameObject("hero");
            var anim = body.AddComponent<Animation>();
            foreach (var (name, len) in clips)
            {
                anim.AddClip(new AnimationClip { length = len }, name);
            }
            // clips[0] becomes the default clip, so at least one clip must be given; an empty call
            // throws on this index.
            anim.clip = anim.GetClip(clips[0].name);
            // This must happen before SetModelUrl("hero"), because that call takes the body from
            // the pool.
            GI.soMgr.RecycleSceneGo("hero", body);
            return body;
        }

        static List<string> Record(SceneBase.SceneObjects.SceneObject so)
        {
            var log = new List<string>();
            // Each handler casts the payload to the data type its event carries. Log lines read
            // "kind pre>now", with an empty pre name when nothing played before, as in "start
            // >idle".
            so.evtCtrl.On(AnimationEvent.AnimationStart, (v, p) => { var d = (AniEventData)v; log.Add("start " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationChange, (v, p) => { var d = (AniChangeEventData)v; log.Add("change " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationEnd, (v, p) => { var d = (AniEventData)v; log.Add("end " + d.preAnimName + ">" + d.nowAnimName); });
            so.evtCtrl.On(AnimationEvent.AnimationNameNotExist, (v, p) => log.Add("missing " + ((AniIsNullEventData)v).playAnimName));
            return log;
        }

        [Fact]
        public void AnimationObjectPlaysClipsAndRaisesEvents()
        {
            Engine.Boot();
            var obj = GI.soMgr.GetFreeObj<AnimationObject>();
            obj.Init();
            var log = Record(obj);
            // Play is requested before any model is set. The log stays empty until frames run, so
            // the request is expected to be kept and applied once the pooled body loads.
            obj.PlayLoopAnimation("idle");
            PoolBody(("idle", 1f), ("attack", 0.45f));
            obj.SetModelUrl("hero");
            Assert.Empty(log);
            // Engine.Logs collects engine log output while it is in scope; asserting it empty
            // checks that loading and playing over two 0.1 s frames logs nothing.
            using (var engineLog = new Engine.Logs())
            {
                Engine.Frames(2, 0.1f);
                Assert.Empty(engineLog);
            }
            Assert.Equal(new[] { "start >idle", "change >idle" }, log);
            Assert.True(obj.GetAnimation().IsPlaying("idle"));

            log.Clear();
            obj.PlayOnceAnimation("attack");
            // fly has no clip, so only a missing event is expected for it. Attack still ends
            // within eight 0.1 s frames, which is 0.8 s against its 0.45 s length.
            obj.PlayAnimation("fly", 0.1f);
            Engine.Frames(8, 0.1f);
            Assert.Equal(new[] { "start idle>attack", "change idle>attack", "missing fly", "end idle>attack" }, log);

            log.Clear();
            obj.PlayLoopAnimation("idle");
            // Reverse play starts at the clip's end and runs backward. After one 0.1 s frame the
            // attack time is 0.45 − 0.1 = 0.35, as checked below.
            obj.PlayBackAnimation("attack", 0.1f);
            Engine.Frames(1, 0.1f);
            Assert.Equal(new[] { "start attack>idle", "change attack>idle", "start idle>attack", "change idle>attack" }, log);
            Assert.Equal(0.35f, obj.GetAnimation()["attack"].time, 3);
            // Five more frames take the reverse play 0.5 s back from 0.35, past zero, and that is
            // expected to raise the end event.
            Engine.Frames(5, 0.1f);
            Assert.Equal("end idle>attack", log[^1]);

            obj.PauseAnimation();
            Assert.False(obj.IsAnimationPlay());
            obj.ContinueAnimation();
            Assert.True(obj.GetAnimation().IsPlaying("idle"));
        }

        [Fact]
        public void AnimationCompRepeatsLockAndReshow()
        {
            Engine.Boot();
            var obj = GI.soMgr.GetFreeObj<AnimationObject>();
            obj.Init();
            PoolBody(("idle", 1f), ("attack", 0.45f));
            obj.SetModelUrl("hero");
            var log = Record(obj);
            var anim = obj.GetAnimation();
            obj.PlayLoopAnimation("idle");
            log.Clear();
            // Asking for the clip already playing, without the fourth argument, only changes its
            // wrap mode and raises no events. With the fourth argument true, a restart with start
            // and change events and an enabled queued state are expected.
            obj.PlayAnimation("idle", 0.1f, WrapMode.Once);
            Assert.Empty(log);
            Assert.Equal(WrapMode.Once, anim["idle"].wrapMode);
            obj.PlayAnimation("idle", 0.1f, WrapMode.Loop, true);
            Assert.Equal(new[] { "start idle>idle", "change idle>idle" }, log);
            var queued = obj.CurQueuedAnimationState;
            Assert.True(queued.enabled);

            // While the animation is locked, the request is dropped: the name stays idle and no
            // events are added to the two already logged.
            obj.lockAnimation = true;
            obj.PlayAnimation("attack", 0.1f);
            Assert.Equal(("idle", 2), (obj.animName, log.Count));
            obj.lockAnimation = false;

            // The speed is expected to reach clips that are not playing, such as attack.
            obj.animComp.SetPlayAnimationSpeed(2f);
            Assert.Equal(2f, anim["attack"].speed);
            // Hiding and then showing the object is expected to replace the queued state with a
            // new, enabled one.
            obj.visible = false;
            obj.visible = true;
            Assert.NotSame(queued, obj.CurQueuedAnimationState);
            Assert.True(obj.CurQueuedAnimationState.enabled);

            // The factor keeps a reverse play reversed, and a forward play ends the reverse.
            obj.PlayBackAnimation("attack", 0.1f);
            obj.animComp.SetPlayAnimationSpeed(3f);
            Assert.Equal((-3f, 3f), (anim["attack"].speed, anim["idle"].speed));
            obj.PlayAnimation("idle", 0.1f);
            Assert.Equal(3f, obj.animComp.GetPlayAnimationSpeed());

            // A creature's attack holds its last frame.
            obj.AddComponent<CreatureAniComp>("creature").PlayAttackAnimation();
            // Ten 0.1 s frames make 1 s, well past the 0.45 s clip, yet the state stays enabled
            // with its time held at the clip length.
            Engine.Frames(10, 0.1f);
            Assert.True(anim["attack"].enabled);
            Assert.Equal(0.45f, anim["attack"].time, 3);
        }

        [Fact]
        public void VertexAnimationObjectForwardsToItsPlayer()
        {
            Engine.Boot();
            var obj = GI.soMgr.GetFreeObj<Game.Scene.VertexAni.AnimationObject>();
            obj.Init();
            var body = new GameObject("hero");
            var player = body.AddComponent<Game.Scene.VertexAni.GPUAnimationCustomPlayer>();
            player.clipNames.AddRange(new[] { "idle", "run" });
            GI.soMgr.RecycleSceneGo("hero", body);
            obj.SetModelUrl("hero");
            // Loading the model is expected to link the body's player back to this object.
            Assert.Same(obj, player.animObject);

            obj.PlayLoopAnimation("run");
            // fly is not one of the player's clip names, so this once play is expected to leave
            // run looping.
            obj.PlayOnceAnimation("fly");
            Assert.Equal(("run", WrapMode.Loop), (obj.animName, player.wrapMode));
            obj.PauseAnimation();
            Assert.True(player.isPaused);
            obj.ContinueAnimation();
            Assert.False(player.isPaused);
            Assert.True(obj.ExsitAnimation("idle"));
            Assert.False(obj.ExsitAnimation("fly"));
        }

        [Fact]
        public void BossPatrolAlternatesIdleAndAttack()
        {
            Engine.Reset();
            var boss = new GameObject("boss");
            var anim = boss.AddComponent<Animation>();
            anim.AddClip(new AnimationClip { length = 1f, wrapMode = WrapMode.Loop }, "idle");
            anim.AddClip(new AnimationClip { length = 1.5f }, "attack");
            var comp = boss.AddComponent<BossPatrolComp>();
            comp.animNameIdle = "idle";
            comp.animNameAttack = "attack";
            var seen = "";
            // 42 half-second frames cover 21 s. One cycle is idle − 1 idle samples plus four more,
            // so the longest idle, 18, gives 21 samples, and two such cycles fill exactly 42.
            for (int i = 0; i < 42; i++)
            {
                Engine.Frames(1, 0.5f);
                seen += anim.IsPlaying("attack") ? "A" : anim.IsPlaying("idle") ? "I" : "-";
            }
            // Idle for a whole 5..9 s, attack for the clip's 1.5 s, then the next cycle.
            int idle = seen.IndexOf('A') + 1;
            // idle counts the samples up to and including the first attack; with 0.5 s frames, the
            // whole seconds 5 to 9 give 10 to 18.
            Assert.Contains(idle, new[] { 10, 12, 14, 16, 18 });
            string cycle = seen.Substring(0, idle - 1) + "AA--";
            Assert.StartsWith(cycle + cycle, seen);
        }

        [Fact]
        public void FightAnimatorPicksRunByFacingAndPlaysEachNameOnce()
        {
            Engine.Boot();
            Engine.MainCamera(Vector3.zero);
            var role = new GameObject("role");
            var animator = role.AddComponent<Animator>();
            var fa = role.AddComponent<FightAnimator>();
            fa.SetRoleInfo(role.transform, null);
            Engine.Frames(1);
            // After the first frame, idle has been played on layer 1 and the play count already
            // stands at 2.
            Assert.Equal(("idle", 1, 2), (animator.lastPlayedState, animator.lastPlayedLayer, animator.playCount));
            // The repeated run_right is not expected to play again: six moves add five plays to
            // the earlier 2, which gives the 7 checked below. The rotation is zeroed before each
            // move so that every facing starts from the same point.
            foreach (var (sx, sy, name) in new[] { (1f, 0f, "run_right"), (1f, 0f, "run_right"), (-1f, 0f, "run_left"), (0f, -1f, "run_back"), (0f, 1f, "run"), (0f, 0f, "idle") })
            {
                role.transform.eulerAngles = Vector3.zero;
                fa.Move(sx, sy);
                Assert.Equal((name, 1), (animator.lastPlayedState, animator.lastPlayedLayer));
            }
            Assert.Equal(7, animator.playCount);
            role.transform.eulerAngles = Vector3.zero;
            fa.Move(1f, 0f);
            Assert.Equal(30f, role.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void PersonControllerFallsMovesAndPlaysRunThenIdle()
        {
            Engine.Boot();
            var man = new GameObject("man");
            var animator = man.AddComponent<Animator>();
            man.AddComponent<FightAnimator>();
            man.AddComponent<PersonController>();
            Assert.NotNull(TPCamera.Instance.target);
            Engine.Frames(1, 0.1f);
            // With no input, one 0.1 s frame moves the man only downward, to y = −0.5.
            Assert.Equal(new Vector3(0, -0.5f, 0), man.transform.position);

            Input.SetButton("Horizontal", true);
            Input.SetAxis("Horizontal", 1f);
            Engine.Frames(1, 0.1f);
            // Holding Horizontal at 1 turns him to face +x (90° about y). He moves 0.06 in the 0.1
            // s frame and falls another 0.5, to y = −1.
            Assert.Equal(90f, man.transform.eulerAngles.y, 3);
            Assert.Equal(0.06f, man.transform.position.x, 4);
            Assert.Equal(-1f, man.transform.position.y, 4);
            Assert.Equal(("run", 1), (animator.lastPlayedState, animator.lastPlayedLayer));

            Input.SetButton("Horizontal", false);
            // Releasing the button switches to idle and leaves x at 0.06, so that frame makes no
            // step.
            Engine.Frames(1, 0.1f);
            Assert.Equal("idle", animator.lastPlayedState);
            Assert.Equal(0.06f, man.transform.position.x, 4);

            // KeypadPlus raises the speed by 5 once, after that frame's step: 0.06 + 0.21.
            Input.SetKey(KeyCode.KeypadPlus, true);
            Input.SetButton("Horizontal", true);
            Engine.Frames(2, 0.1f);
            Assert.Equal(0.33f, man.transform.position.x, 4);
        }

        [Fact]
        public void LookAtAimsAtTheHeadFromBodyHeight()
        {
            Engine.Reset();
            var body = new GameObject("body");
            var head = new GameObject("head");
            head.transform.position = new Vector3(10, 5, 0);
            body.AddComponent<LookAt>().SetHead(head.transform);
            Engine.Frames(1);
            var animator = body.GetComponent<Animator>();
            // The test adds no Animator itself, so the object is expected to carry one once LookAt
            // is added.
            Assert.Equal((1f, new Vector3(2, 1, 0)), (animator.lookAtWeight, animator.lookAtPosition));
        }

        [Fact]
        public void JoystickStickAndKeysRaiseStartMoveAndEnd()
        {
            Engine.Boot();
            var log = new List<string>();
            var go = new GameObject("joy");
            var stick = go.AddComponent<ETCJoystick>();
            var joy = go.AddComponent<Game.Comp.Joystick>();
            joy.etcJoystick = stick;
            foreach (int id in new[] { 3001, 3002, 3003 })
            {
                // foreach gives each iteration its own id, so every handler logs its own event
                // number. The axis values are read at the moment the event fires.
                GI.evtMgr.On(id, (v, p) => log.Add(id + ":" + joy.x + "," + joy.y));
            }
            Engine.Frames(1);
            stick.Move(new Vector2(0.5f, -1f));
            Engine.Frames(1);
            stick.Release();
            // Start fires before the stick's values are set, so it logs 0,0, while move and end
            // log the moved position.
            Assert.Equal(new[] { "3001:0,0", "3002:0.5,-1", "3003:0.5,-1" }, log);

            // Keys: start once, move each frame held; the stick takes over while it moves; end on release.
            log.Clear();
            Input.SetButton("Vertical", true);
            Input.SetAxis("Vertical", 1f);
            Engine.Frames(2);
            stick.Move(new Vector2(1f, 0f));
            Engine.Frames(1);
            stick.Release();
            Input.SetButton("Vertical", false);
            Engine.Frames(2);
            // The key start logs the last stick value, 0.5,-1. Holding Vertical moves at 0,1 for
            // two frames. The stick then raises a new start and a move at 1,0. Its release, and
            // then the key's release, each raise an end.
            Assert.Equal(new[] { "3001:0.5,-1", "3002:0,1", "3002:0,1", "3001:0,1", "3002:1,0", "3003:1,0", "3003:1,0" }, log);
        }

        [Fact]
        public void SpineControllerPlaysAClipAndReadsItsDuration()
        {
            Engine.Reset();
            var go = new GameObject("spine", typeof(RectTransform));
            var graphic = go.AddComponent<Spine.Unity.SkeletonGraphic>();
            graphic.skeletonData.animations.Add(new Spine.Animation("idle", 1.5f));
            var ctrl = go.AddComponent<SpineController>();
            ctrl.Play("idle", true);
            // The clip is expected on track 0, with Loop following the second argument of Play.
            var track = graphic.AnimationState.GetCurrent(0);
            Assert.Equal(("idle", true), (track.Animation.Name, track.Loop));
            // GetClipTime is expected to give the 1.5 s duration stored in the skeleton data.
            Assert.Equal(1.5f, ctrl.GetClipTime("idle"));
        }
    }
}
