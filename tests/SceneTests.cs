/*
 * Tests the scene-object manager GI.soMgr and the components that scene objects carry. Each test
 * boots a fresh engine with Engine.Boot and moves time forward with Engine.Frames. The helpers
 * Body and Model put a capsule-bearing GameObject into the manager's GameObject pool under a url,
 * so that SetModelUrl takes its body from that pool instead of loading a bundle. Vector results
 * are compared with Engine.Near, which accepts small error and takes an optional tolerance as its
 * third argument.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Game.Comp;
using SceneBase.Components;
using SceneBase.SceneObjects;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SceneTests
    {
        // A body with a capsule, as the prefabs have, parked in the scene GameObject pool under url.
        static GameObject Body(string url)
        {
            var body = new GameObject(url);
            body.AddComponent<CapsuleCollider>();
            GI.soMgr.RecycleSceneGo(url, body);
            return body;
        }

        /// <summary>
        /// Pools a body under url before SetModelUrl runs, so the model gets its body from the pool
        /// straight away; Init is always called before the url is set.
        /// </summary>
        static ModelObject Model(string url)
        {
            Body(url);
            var mo = GI.soMgr.GetFreeObj<ModelObject>();
            mo.Init();
            mo.SetModelUrl(url);
            return mo;
        }

        [Fact]
        public void SceneObjectsListAreaQueriesAndGoPool()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            // Sets the scene bounds to 0..100 on both axes; the area queries below search only
            // inside these bounds.
            mgr.OnSceneLoaded(0, 100, 0, 100);
            int maxID = mgr.maxID;
            // With no free SceneObject, GetFreeObj creates one, and maxID grows by exactly one.
            var so = mgr.GetFreeObj<SceneObject>();
            Assert.Equal(maxID + 1, mgr.maxID);
            so.id = 1;
            so.radius = 2;
            so.scaleXYZ = 3;
            so.SetPos(10, 0, 10);
            // realRadius is radius times scaleXYZ: 2 × 3 = 6. The aabb spans position ± 6, so x
            // and z both run from 4 to 16.
            Assert.Equal((6f, 4f, 16f, 4f, 16f), (so.realRadius, so.aabb.xMin, so.aabb.xMax, so.aabb.yMin, so.aabb.yMax));
            mgr.AddObjToList(so);
            // The second object never gets an id and is not counted, so objCount stays 1.
            mgr.AddObjToList(mgr.GetFreeObj<SceneObject>());
            Assert.Equal((1, so), (mgr.objCount, mgr.GetObj(1)));
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(5, 15, 5, 15));
            Assert.Equal(new[] { 1 }, mgr.GetObjsInCircle(10, 10, 2));
            Assert.Empty(mgr.GetObjsInRect(60, 70, 60, 70));

            // The area index follows the move only after a frame has run; after that the object is
            // found near (80,80) and no longer near (10,10).
            so.SetPos(80, 0, 80);
            Engine.Frames(1);
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(75, 85, 75, 85));
            Assert.Empty(mgr.GetObjsInRect(5, 15, 5, 15));
            // Loading new bounds of 0..200 empties the area index. The object is still listed, but
            // a rect query finds it only after the next frame indexes it again.
            mgr.OnSceneLoaded(0, 200, 0, 200);
            Assert.Empty(mgr.GetObjsInRect(75, 85, 75, 85));
            Engine.Frames(1);
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(75, 85, 75, 85));

            // Removing an object from the list clears its transform and returns it to the free
            // pool, so the next GetFreeObj of the same type gives back the same instance.
            mgr.RemoveObjFromList(1);
            Assert.Null(mgr.GetObj(1));
            Assert.Null(so.transform);
            Assert.Same(so, mgr.GetFreeObj<SceneObject>());
            // A reused object comes back visible; setting visible to false deactivates its
            // renderObject.
            Assert.True(so.visible);
            so.visible = false;
            Assert.False(so.renderObject.activeSelf);

            // Objects carrying components are recycled too (an AnimationObject adds its AnimationComp).
            var anim = mgr.GetFreeObj<Game.Scene.Ani.AnimationObject>();
            anim.Init();
            anim.id = 2;
            // The monster is a ModelObject with its own MonsterMoveComp; both objects are recycled
            // by id just below.
            var monster = Model("m/monster.prefab");
            monster.id = 3;
            monster.AddComponent<MonsterMoveComp>("move");
            mgr.AddObjToList(anim);
            mgr.AddObjToList(monster);
            mgr.RemoveObjFromList(2);
            mgr.RemoveObjFromList(3);
            // The free pool is kept per type: asking for a ModelObject returns the recycled
            // monster, not the AnimationObject.
            var again = mgr.GetFreeObj<ModelObject>();
            Assert.Same(monster, again);
            var seen = new List<object>();
            again.evtCtrl.On(1001, (v, p) => seen.Add(v));
            // A new body is pooled under the same url, so SetModelUrl on the reused object
            // attaches from the pool and raises event 1001 again with the object as its value.
            Body("m/monster.prefab");
            again.SetModelUrl("m/monster.prefab");
            Assert.Equal(new object[] { again }, seen);

            var go = new GameObject("b");
            // RecycleSceneGo deactivates the object and parents it under an object named GoPool.
            // GetSceneGo takes it out and activates it again, and returns null once the url's pool
            // is empty.
            mgr.RecycleSceneGo("b.prefab", go);
            Assert.Equal(("GoPool", false), (go.transform.parent.name, go.activeSelf));
            Assert.Same(go, mgr.GetSceneGo("b.prefab"));
            Assert.True(go.activeSelf);
            Assert.Null(mgr.GetSceneGo("b.prefab"));
            mgr.RecycleSceneGo("b.prefab", go);
            // The object is destroyed while it sits in the pool. GetSceneGo then returns an entry
            // that only Unity's overloaded == treats as null, which is why == is used here instead
            // of Assert.Null.
            UnityEngine.Object.DestroyImmediate(go);
            Assert.True(mgr.GetSceneGo("b.prefab") == null);
        }

        /// <summary>
        /// With frameRate 2, Update runs on every second frame (4 frames give 2 ticks). The
        /// counters record how often Added and Removed are called, and each override still calls
        /// its base.
        /// </summary>
        class Ticker : FrameComponent
        {
            public int ticks, added, removed;
            public Ticker() { frameRate = 2; }
            public override void Added() { base.Added(); added++; }
            public override void Removed() { removed++; base.Removed(); }
            public override void Update() { ticks++; }
        }

        [Fact]
        public void ComponentsAddTickRemoveAndReuse()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var so = mgr.GetFreeObj<SceneObject>();
            var c = so.AddComponent<Ticker>("t");
            // Adding under a name that is already in use returns the existing component, and Added
            // is not called a second time.
            Assert.Same(c, so.AddComponent<Ticker>("t"));
            Assert.Same(c, so.GetComponent("t"));
            Assert.Equal((so, "t", 1), (c.owner as SceneObject, c.compName, c.added));
            Engine.Frames(4);
            Assert.Equal(2, c.ticks);

            // RemoveComponent calls Removed once and clears owner, and the name no longer
            // resolves; the next 4 frames add no ticks.
            so.RemoveComponent("t");
            Assert.Equal((1, null, null), (c.removed, c.owner, so.GetComponent("t")));
            Engine.Frames(4);
            Assert.Equal(2, c.ticks);

            // Adding a Ticker under a new name hands back the same removed instance, so removed
            // components are reused by type.
            Assert.Same(c, so.AddComponent<Ticker>("u"));
            Engine.Frames(2);
            // Two frames at frameRate 2 add one tick, making 3. RecycleObj then removes the
            // component, which brings removed to 2 and stops any further ticks.
            mgr.RecycleObj(so);
            Engine.Frames(2);
            Assert.Equal((3, 2), (c.ticks, c.removed));
        }

        [Fact]
        public void ModelBodyFromPoolOrBundleRaisesAttached()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var seen = new List<object>();
            var body = Body("m/hero.prefab");
            var mo = mgr.GetFreeObj<ModelObject>();
            mo.Init();
            mo.evtCtrl.On(1001, (v, p) => seen.Add(v));
            // The offset is set before the url and is applied when the body attaches: the body is
            // parented under mo.transform with local y = 1.
            mo.SetMainBodyOffectPos(new Vector3(0, 1, 0));
            mo.SetModelUrl("m/hero.prefab");
            Assert.Equal((body, mo.transform, 1f), (mo.mainBody, body.transform.parent, body.transform.localPosition.y));
            Assert.Equal(new object[] { mo }, seen);

            // Data path for bundles: m.ab lists one GameObject asset named boss. The contents text
            // maps a bundle name line to its tab-indented assets, so m/boss.prefab resolves to
            // m.ab.
            GI.resMgr.loadCtrl.dataPathBase = Engine.TempDir("scene");
            Engine.Write(GI.resMgr.loadCtrl.dataPathBase, "m.ab", "boss\tGameObject\n");
            GI.resMgr.SetAbContains(new UnityBase.Res.ResData { obj = "m.ab\n\tm/boss.prefab\n" });
            var mo2 = mgr.GetFreeObj<ModelObject>();
            mo2.Init();
            mo2.evtCtrl.On(1001, (v, p) => seen.Add(v));
            mo2.SetModelUrl("m/boss.prefab");
            // No pooled body exists for this url, so the bundle loads over frames and mainBody
            // stays null until it has loaded.
            Assert.Null(mo2.mainBody);
            Engine.Frames(3);
            var boss = mo2.mainBody;
            Assert.Equal(("boss(Clone)", mo2), (boss.name, seen[1]));
            // Setting the url the body already has keeps that body and raises no second event;
            // seen stays at 2.
            mo2.SetModelUrl("m/boss.prefab");
            Engine.Frames(3);
            Assert.Equal((boss, 2), (mo2.mainBody, seen.Count));

            // With needRecycleRes set, RecycleObj returns the body to the GameObject pool under
            // its url.
            mo.needRecycleRes = true;
            mgr.RecycleObj(mo);
            Assert.Same(body, mgr.GetSceneGo("m/hero.prefab"));
        }

        [Fact]
        public void MoveFollowForwardsParabolaAndFlyToMainRole()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            // A ground box on layer 8, 400 wide, whose top face is at y = 0.
            var ground = new GameObject("ground") { layer = 8 };
            ground.transform.position = new Vector3(0, -0.5f, 0);
            ground.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
            var a = mgr.GetFreeObj<SceneObject>();
            var b = mgr.GetFreeObj<SceneObject>();
            a.SetPos(1, 0, 0);
            b.SetPos(3, 0, 1);
            // FollowComponent keeps the offset measured when the target is set: (1−3, 0−1) = (−2,
            // −1) in x and z. After b moves to (10,5), a should be at (8,4).
            a.AddComponent<FollowComponent>("f").SetTargetSo(b);
            b.SetPos(10, 0, 5);
            Engine.Frames(1);
            Engine.Near(new Vector3(8, 0, 4), a.position);

            Body("walker");
            var walker = mgr.GetFreeObj<ModelObject>();
            walker.Init();
            walker.SetPos(0, 1, 0);
            var mf = walker.AddComponent<CharacterMoveForwardsComp>("mf");
            walker.SetModelUrl("walker");
            mf.speed = 2;
            // Direction (3,0,4) normalises to (0.6,0,0.8). At speed 2, thirty frames (one second
            // at the frame step these timings imply) cover 2 units, which gives (1.2, 1, 1.6).
            mf.MoveForward(new Vector3(3, 0, 4));
            Engine.Frames(30);
            Engine.Near(new Vector3(1.2f, 1, 1.6f), walker.position);

            var p = mgr.GetFreeObj<SceneObject>();
            p.id = 7;
            int ended = 0;
            float top = 0;
            // The test expects the arc to peak at 2 and to end at y = 0, even though the target
            // has y = 10. The callback receives the id and a success flag, so ended becomes 7.
            p.AddComponent<ParabolaMoveComp>("p").MoveTo(new Vector3(10, 10, 0), 2, 1, (id, ok) => ended = ok ? id : -1);
            for (int i = 0; i < 40; i++)
            {
                Engine.Frames(1);
                top = Mathf.Max(top, p.y);
            }
            Assert.Equal(7, ended);
            Assert.Equal(2f, top, 0.05f);
            Engine.Near(new Vector3(10, 0, 0), p.position, 0.5f);
            // With no time given the move takes its time from the default speed of 1.
            var q = mgr.GetFreeObj<SceneObject>();
            q.id = 8;
            // Per the comment above, at speed 1 the 2-unit move takes about 60 frames. After 30
            // frames it is still running, and by frame 62 its callback has set ended to 8.
            q.AddComponent<ParabolaMoveComp>("p").MoveTo(new Vector3(2, 0, 0), 1, callBack: (id, ok) => ended = id);
            Engine.Frames(30);
            Assert.Equal(7, ended);
            Engine.Frames(32);
            Assert.Equal(8, ended);
            Engine.Near(new Vector3(2, 0, 0), q.position, 0.1f);

            var mr = mgr.GetFreeObj<SceneObject>();
            mr.SetPos(10, 0, 0);
            mgr.mainRole = mr;
            var coin = mgr.GetFreeObj<SceneObject>();
            var fly = coin.AddComponent<Fly2MainroleComp>("fly");
            // The coin first rises to (0,3,0), then flies toward the main role at x = 10. When it
            // arrives it is recycled: its transform is cleared and the component loses its owner.
            fly.Start();
            Engine.Frames(15);
            Engine.Near(new Vector3(0, 3, 0), coin.position);
            Engine.Frames(21);
            Assert.InRange(coin.x, 1f, 9f);
            Engine.Frames(24);
            Assert.Equal((null, null), (coin.transform, fly.owner));
        }

        [Fact]
        public void MoveOnTheNavMeshMonsterAndRoleFollow()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var target = new GameObject("target").transform;
            target.position = new Vector3(5, 0, 0);
            var m = Model("monster");
            var mm = m.AddComponent<MonsterMoveComp>("mm");
            // The component's speed is passed on to the NavMeshAgent, along with the avoidance
            // priority set by Init(2).
            mm.Init(2);
            mm.speed = 3.5f;
            var agent = m.GetUComp<NavMeshAgent>();
            Assert.Equal((3.5f, 83), (agent.speed, agent.avoidancePriority));
            mm.SetTarget(target);
            Engine.Frames(2);
            // The target is 5 units away; at 3.5 units per second that takes about 43 frames, so
            // the agent has arrived by frame 47 but not at frame 2.
            Assert.False(mm.IsArrive());
            Engine.Frames(45);
            Assert.True(mm.IsArrive());
            Engine.Near(target.position, m.position);
            // From (5,0,0) to (0,0,−3) is √34 ≈ 5.83 units, about 50 frames at speed 3.5; arrival
            // is checked after 62.
            mm.SetDest(new Vector3(0, 0, -3));
            Engine.Frames(2);
            Assert.False(mm.IsArrive());
            Engine.Frames(60);
            Assert.True(mm.IsArrive());
            Engine.Near(new Vector3(0, 0, -3), m.position);

            var leader = new GameObject("leader").transform;
            var r = Model("role");
            var rf = r.AddComponent<RoleFollowComp>("rf");
            rf.speed = 2;
            // The offset (1,−2) is read in the leader's local x and z. Passing true places the
            // role there at once, at (1,0,−2).
            rf.SetFollowTarget(leader, new Vector2(1, -2), true);
            Engine.Near(new Vector3(1, 0, -2), r.position);
            leader.position = new Vector3(10, 0, 0);
            leader.eulerAngles = new Vector3(0, 90, 0);
            // With the leader at (10,0,0) and yawed 90°, local x maps to world −z and local z maps
            // to world +x. The slot is (10,0,0) + 1·(0,0,−1) − 2·(1,0,0) = (8,0,−1). While the
            // role is far behind, its agent speed rises above the base speed of 2.
            Engine.Frames(1);
            Assert.InRange(r.GetUComp<NavMeshAgent>().speed, 4.5f, 5f);
            int arrived = 0;
            // The callback runs once, when the role reaches its slot after the leader has stopped.
            rf.OnLeaderEndMove(() => arrived++);
            Engine.Frames(90);
            Engine.Near(new Vector3(8, 0, -1), r.position);
            Assert.Equal(1, arrived);
        }

        [Fact]
        public void MoveFormationsRoleFollow2AndMultiRoles()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var tgt = new GameObject("tgt").transform;
            var anchor = mgr.GetFreeObj<SceneObject>();
            var rf2 = anchor.AddComponent<RoleFollowComp2>("rf2");
            // The anchor sits 2 units behind the target along its facing, starting at (0,0,−2).
            rf2.Init(tgt, 2, 3, 5);
            Engine.Near(new Vector3(0, 0, -2), anchor.position);
            var role = Model("r");
            rf2.AddRole(role, new Vector3(1, 0, 0));
            Engine.Near(new Vector3(1, 0, 0), role.position);
            tgt.position = new Vector3(0, 0, 10);
            tgt.eulerAngles = new Vector3(0, 90, 0);
            Engine.Frames(1);
            Engine.Near(new Vector3(-2, 0, 10), anchor.position);
            // The yaw moves toward the target's angle by 5 × frame time of the gap each frame: 90
            // × 5/30 = 15°.
            Assert.Equal(15f, anchor.eulerAnglesY, 0.1f);
            // The role keeps the anchor-relative offset it had when added: world (1,0,0) minus the
            // anchor at (0,0,−2) gives local (1,0,2).
            Engine.Near(anchor.position + anchor.rotation * new Vector3(1, 0, 2), role.position);
            // Across 0/360 the anchor turns the short way.
            tgt.eulerAngles = new Vector3(0, -10, 0);
            Engine.Frames(1);
            // −10° is read as 350°, so the gap from 15° is −25°, and one frame turns 25 × 5/30 ≈
            // 4.17° the short way.
            Assert.Equal(15f - 25f * 5 / 30, anchor.eulerAnglesY, 0.1f);

            Engine.MainCamera(new Vector3(0, 10, -10));
            var center = mgr.GetFreeObj<SceneObject>();
            var mr = center.AddComponent<MultiRolesMoveComp>("mr");
            mr.Init(2, 3, 5);
            mr.speed = 4;
            var roles = new SceneObject[4];
            for (int i = 0; i < 4; i++)
            {
                roles[i] = Model("m" + i);
                roles[i].mainBody.AddComponent<Animator>();
                roles[i].mainBody.AddComponent<FightAnimator>().SetRoleInfo(roles[i].mainBody.transform, null);
            }
            mr.SetRoles(roles);
            mr.InitPos(Vector3.zero);
            // Ring slot i lies on radius 2 around the centre at angle i·90°; roles[1] at (0,0,2)
            // faces the centre, (0,0,−1).
            Vector3 Slot(int i) => center.position + new Vector3(2 * Mathf.Cos(i * Mathf.PI / 2), 0, 2 * Mathf.Sin(i * Mathf.PI / 2));
            for (int i = 0; i < 4; i++)
            {
                Engine.Near(Slot(i), roles[i].position);
            }
            Engine.Near(new Vector3(0, 0, -1), roles[1].forward);
            mr.OnMove(1, 0);
            Engine.Frames(30);
            Assert.InRange(center.x, 2.5f, 3.5f);
            Assert.True(roles[2].x > -1, $"the far role walks with the group: {roles[2].position}");
            mr.OnEndMove();
            Engine.Frames(60);
            for (int i = 0; i < 4; i++)
            {
                Engine.Near(Slot(i), roles[i].position, 0.11f);
            }
            // The leader (the last role, whose slot holds the input) leaves mid-move; the three left share the ring.
            mr.OnMove(0, -1);
            using (var logs = new Engine.Logs())
            {
                Engine.Frames(1);
                // A role removed while the group moves must not log anything; afterwards the three
                // remaining roles share the ring at 120° apart.
                mr.RemoveRole(roles[3]);
                Engine.Frames(20);
                Assert.Empty(logs);
            }
            mr.OnEndMove();
            Engine.Frames(90);
            for (int i = 0; i < 3; i++)
            {
                Engine.Near(center.position + new Vector3(2 * Mathf.Cos(i * 2 * Mathf.PI / 3), 0, 2 * Mathf.Sin(i * 2 * Mathf.PI / 3)), roles[i].position, 0.11f);
            }
            center.RemoveComponent("mr");
            // Removing the component clears its compName to an empty string.
            Assert.Equal("", mr.compName);
        }

        [Fact]
        public void RotateFixedSpeedTimedAroundAndAuto()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var a = mgr.GetFreeObj<SceneObject>();
            var fixedRot = a.AddComponent<FixedSpeedRotateComp>("r");
            fixedRot.SetForward(new Vector3(0, 0, -1));
            Engine.Frames(3);
            Assert.True(fixedRot.isRun);
            // A 180° turn at fixed speed reaches about 100° after 3 frames and is done and stopped
            // by frame 6.
            Assert.Equal(100f, Vector3.Angle(Vector3.forward, a.forward), 2f);
            Engine.Frames(3);
            Assert.False(fixedRot.isRun);
            Engine.Near(new Vector3(0, 0, -1), a.forward, 0.01f);

            var b = mgr.GetFreeObj<SceneObject>();
            var timed = b.AddComponent<RotateComponent>("r");
            timed.SetForward(new Vector3(1, 0, 0));
            Engine.Frames(1);
            Assert.True(timed.isRun);
            // The timed turn covers 90° in two frames: 75° after the first and complete after the
            // second.
            Assert.Equal(75f, Vector3.Angle(Vector3.forward, b.forward), 2f);
            Engine.Frames(1);
            Assert.False(timed.isRun);
            Engine.Near(new Vector3(1, 0, 0), b.forward, 0.01f);

            var c = mgr.GetFreeObj<SceneObject>();
            c.SetPos(5, 0, 0);
            var around = c.AddComponent<RotateAroundComponent>("r");
            var centre = new GameObject("centre").transform;
            centre.position = new Vector3(0, 3, 0);
            // The orbit uses radius 2 and 90° per second and keeps the centre's height. One frame
            // at the 1/30 s step adds 3° of angle.
            around.SetAroundTarget(centre, 2, 90);
            Engine.Frames(20);
            Assert.Equal(2f, (c.position - centre.position).magnitude, 0.01f);
            Assert.Equal(3f, c.y, 0.01f);
            float before = Mathf.Atan2(c.z, c.x) * Mathf.Rad2Deg;
            Engine.Frames(1);
            Assert.Equal(3f, Mathf.Abs(Mathf.Atan2(c.z, c.x) * Mathf.Rad2Deg - before), 0.1f);
            var t = new GameObject("t").transform;
            t.position = new Vector3(1, 0, 0);
            // The direction (1,0,0) rotated 90° about up becomes (0,0,−1); at distance 3 from
            // (0,2,0) this gives (0,2,−3).
            around.RotateAroundByPointByDistance(t, new Vector3(0, 2, 0), Vector3.up, 3, 90);
            Engine.Near(new Vector3(0, 2, -3), t.position);

            var auto = new GameObject("auto").AddComponent<AutoRotateComp>();
            Engine.Frames(6);
            // Six frames give 72°, which is 12° per frame.
            Assert.Equal(72f, Vector3.Angle(Vector3.forward, auto.transform.forward), 0.5f);
        }

        [Fact]
        public void GuidesEdgeArrowOverheadLabelAndPathMarkers()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            Engine.MainCamera(new Vector3(0, 0, -10));
            var root = new GameObject("UIRoot", typeof(RectTransform));
            root.AddComponent<Canvas>();
            root.AddComponent<CanvasScaler>().referenceResolution = new Vector2(720, 1280);
            (root.transform as RectTransform).sizeDelta = new Vector2(720, 1280);
            root.AddComponent<UIRoot>();
            var arrow = new GameObject("arrow", typeof(RectTransform));
            (arrow.transform as RectTransform).sizeDelta = new Vector2(40, 40);
            var turn = new GameObject("turn").transform;
            var target = new GameObject("target").transform;
            var so = mgr.GetFreeObj<SceneObject>();
            var guide = so.AddComponent<ArrowGuideComp>("arrow");
            guide.SetArrows(arrow.transform, turn);
            guide.SetGuide(target);
            Engine.Frames(1);
            // The target at the origin is on screen, so the edge arrow stays hidden.
            Assert.False(arrow.activeSelf);
            target.position = new Vector3(100, 0, 0);
            Engine.Frames(1);
            Assert.True(arrow.activeSelf);
            Assert.Equal(0f, turn.localEulerAngles.z, 0.5f);
            // An off-screen target to the right puts the arrow at the right edge, inset by 1.5
            // arrow widths scaled by 720/1280: 360 − 33.75 = 326.25.
            Engine.Near(new Vector3(360 - 40 * 1.5f * 720 / 1280, 0, 0), arrow.transform.localPosition);
            target.position = new Vector3(-100, 0, 0);
            Engine.Frames(1);
            Assert.Equal(180f, turn.localEulerAngles.z, 0.5f);
            Engine.Near(new Vector3(-360 + 40 * 1.5f * 720 / 1280, 0, 0), arrow.transform.localPosition);
            // Above the screen in its left half: the left edge, at the top margin.
            target.position = new Vector3(-1, 100, 0);
            Engine.Frames(1);
            // The top margin is 1.8 arrow heights scaled by 1280/720, which is 128, so y = 640 −
            // 128 = 512.
            Engine.Near(new Vector3(-360 + 40 * 1.5f * 720 / 1280, 640 - 40 * 1.8f * 1280 / 720, 0), arrow.transform.localPosition);
            // Behind the camera on the left: the arrow points left.
            target.position = new Vector3(-100, 0, -20);
            Engine.Frames(1);
            Assert.Equal(180f, turn.localEulerAngles.z, 0.5f);

            var label = new GameObject("label", typeof(RectTransform));
            label.transform.SetParent(root.transform);
            var head = so.AddComponent<OverheadComp>("head");
            head.SetFloatUI(label);
            head.SetOffset(0, 2, 0);
            Engine.Frames(1);
            // Pixels per world unit at depth 10: the canvas half-height of 640 over 10·tan 30°,
            // for a 60° vertical field of view.
            float unit = 640 / (10 * Mathf.Tan(30 * Mathf.Deg2Rad));
            Engine.Near(new Vector3(0, 2 * unit, 0), label.transform.localPosition, 0.5f);
            so.SetPos(1, 0, 0);
            Engine.Frames(1);
            Engine.Near(new Vector3(unit, 2 * unit, 0), label.transform.localPosition, 0.5f);

            var marks = Enumerable.Range(0, 6).Select(i => Body("mark")).ToList();
            var path = Model("guide").AddComponent<PathGuideComp>("path");
            // Marks are placed 1.3 apart at height 0.5 and are taken from the GameObject pool
            // under the url mark.
            path.Init(1.3f, 0.5f, "mark");
            var goal = new GameObject("goal").transform;
            goal.position = new Vector3(4, 0, 0);
            path.SetTarget(goal);
            Engine.Frames(12);
            var shown = marks.Where(m => m.activeSelf).Select(m => m.transform.position).OrderBy(v => v.x).ToList();
            Assert.Equal(4, shown.Count);
            // For a goal at x = 4, marks land at 1.3, 2.6 and 3.9, plus one at the goal itself, so
            // 4 of the 6 pooled marks are used.
            foreach (var (want, got) in new[] { 1.3f, 2.6f, 3.9f, 4f }.Zip(shown))
            {
                Engine.Near(new Vector3(want, 0.5f, 0), got);
            }
            // Stop returns every mark to the pool: parented under GoPool and inactive.
            path.Stop();
            Assert.All(marks, m => Assert.Equal(("GoPool", false), (m.transform.parent.name, m.activeSelf)));
        }

        [Fact]
        public void TriggerAreasRaiseTheirEventsForTheMainRole()
        {
            Engine.Boot();
            var mgr = GI.soMgr;
            var got = new List<(int id, object v)>();
            foreach (int id in new[] { 2001, 2002, 2003, 2004, 2005, 2006, 9999 })
            {
                GI.evtMgr.On(id, (v, p) => got.Add((id, v)));
            }
            var main = mgr.GetFreeObj<SceneObject>();
            main.id = 1;
            mgr.AddObjToList(main);
            mgr.mainRole = main;
            var mainCol = main.AddUComp<CapsuleCollider>();
            var other = new GameObject("other").AddComponent<SphereCollider>();
            Engine.Frames(1);

            var task = new GameObject("task").AddComponent<TaskChapterTriggerComp>();
            // The task area is a trigger box sized 4 by 4 with a fixed height of 10; the spawn
            // area is a sphere of radius 3.
            task.Init(7, 1, new Vector3(5, 0, 5), 4, 4);
            Assert.Equal((true, 10f), (task.GetComponent<BoxCollider>().isTrigger, task.GetComponent<BoxCollider>().size.y));
            var gen = new GameObject("gen").AddComponent<GenMonsterTriggerComp>();
            gen.Init(8, 1, Vector3.zero, 3);
            Assert.Equal(3f, gen.GetComponent<SphereCollider>().radius);
            foreach (var c in new MonoBehaviour[] { task, gen })
            {
                // Colliders that are not the main role's are ignored. The expected string traces
                // task 7 as enter, exit, enter, then gen 8 as 2004, 2005, 2004.
                EngineLoop.Send(c, "OnTriggerEnter", other);
                EngineLoop.Send(c, "OnTriggerEnter", mainCol);
                EngineLoop.Send(c, "OnTriggerExit", mainCol);
                EngineLoop.Send(c, "OnTriggerEnter", mainCol);
            }
            Engine.Frames(15);
            // The task raises 2002 when the main role leaves. Within the next frames the gen area
            // raises 2006 and destroys itself, while the task object stays alive.
            EngineLoop.Send(task, "OnTriggerExit", mainCol);
            Engine.Frames(20);
            Assert.Equal("2001:7 2002:7 2001:7 2004:8 2005:8 2004:8 2002:7 2006:8", string.Join(" ", got.Select(e => e.id + ":" + e.v)));
            Assert.True(gen == null);
            Assert.False(task == null);

            var trapOwner = mgr.GetFreeObj<SceneObject>();
            var trapped = new List<string>();
            trapOwner.evtCtrl.On(2007, (v, p) => trapped.Add("in" + v));
            trapOwner.evtCtrl.On(2008, (v, p) => trapped.Add("out" + v));
            var monster = Model("monster");
            monster.id = 5;
            monster.layer = 9;
            mgr.AddObjToList(monster);
            var monCol = monster.mainBody.GetComponent<CapsuleCollider>();
            var trap = new GameObject("trap").AddComponent<TrapTriggerComp>();
            trap.Init(trapOwner, Vector3.zero, 2, 2);
            EngineLoop.Send(trap, "OnTriggerEnter", other);
            // The trap raises 2007 on enter and 2008 on exit on its owner's evtCtrl, with the
            // monster's id (5) as the value.
            EngineLoop.Send(trap, "OnTriggerEnter", monCol);
            EngineLoop.Send(trap, "OnTriggerExit", monCol);
            Assert.Equal(new[] { "in5", "out5" }, trapped);

            int touched = 0;
            var col2 = new GameObject("col2").AddComponent<Col2MainRoleComp>();
            col2.Init(Vector3.zero, 2);
            col2.SetCallback(() => touched++);
            EngineLoop.Send(col2, "OnTriggerEnter", other);
            EngineLoop.Send(col2, "OnTriggerEnter", mainCol);
            Assert.Equal(1, touched);

            var bullet = new GameObject("bullet").AddComponent<BulletColliderComp>();
            bullet.Init(0.5f, 0, 1, 0);
            var ground = new GameObject("g") { layer = 8 }.AddComponent<BoxCollider>();
            var hits = new List<string>();
            // A hit before SetCallback has no effect, and a hit after Stop adds nothing. Between
            // them, the monster reports its id and the layer-8 collision reports ground.
            EngineLoop.Send(bullet, "OnTriggerEnter", monCol);
            bullet.SetCallback(id => hits.Add("creature" + id), () => hits.Add("ground"));
            EngineLoop.Send(bullet, "OnTriggerEnter", monCol);
            EngineLoop.Send(bullet, "OnCollisionEnter", new Collision { collider = ground });
            bullet.Stop();
            EngineLoop.Send(bullet, "OnTriggerEnter", monCol);
            Assert.Equal(new[] { "creature5", "ground" }, hits);

            new GameObject("events").AddComponent<EventSystem>();
            // A click on the box's collider, under a camera looking down at it.
            var box = new GameObject("box").AddComponent<BoxColliderClickHandle>();
            box.gameObject.AddComponent<BoxCollider>();
            box.transform.position = new Vector3(0, 5, 0);
            Engine.MainCamera(new Vector3(0, 10, 0)).transform.rotation = Quaternion.Euler(90, 0, 0);
            Input.mousePosition = new Vector3(360, 640, 0);
            Engine.Click();
            // A click whose ray hits the box raises 9999 globally with the box's GameObject as the
            // value.
            Assert.Equal((9999, (object)box.gameObject), got.Last());
            EventSystem.current.pointerOverUI = true;
            // With the pointer over UI the click is ignored, so the count stays at 9.
            Engine.Click();
            Assert.Equal(9, got.Count);
        }

        [Fact]
        public void SceneLoadCallsBackAndRandomPointsLieOnTheNavMesh()
        {
            Engine.Boot();
            // Two triangles: one at the origin and one near (10,10). Random positions should fall
            // on both of them.
            NavMesh.triangulation = new NavMeshTriangulation
            {
                vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(10, 0, 10), new Vector3(11, 0, 10), new Vector3(10, 0, 11) },
                indices = new[] { 0, 1, 2, 3, 4, 5 },
                areas = new[] { 0, 0 },
            };
            string loaded = null;
            GI.sceneMgr.AsyncLoadScene("Battle", n => loaded = n);
            Engine.Frames(2);
            // The callback receives the scene name once loading finishes within two frames.
            Assert.Equal("Battle", loaded);

            UnityEngine.Random.InitState(7);
            bool OnMesh(Vector3 p) => NavMesh.SamplePosition(p, out _, 0.001f, NavMesh.AllAreas);
            var points = Enumerable.Range(0, 100).Select(i => GI.sceneMgr.GetNavMeshRandomPos()).ToList();
            Assert.Equal(0, points.Count(p => !OnMesh(p)));
            Assert.Contains(points, p => p.x < 5);
            Assert.Contains(points, p => p.x > 5);
            var near = GI.sceneMgr.GetNavMeshRandomPos(0.5f, 0.5f);
            Assert.True(OnMesh(near) && near.x < 5, near.ToString());
            // A point far off the mesh at (50,50) still yields a position on the mesh.
            Assert.True(OnMesh(GI.sceneMgr.GetNavMeshRandomPos(50, 50)));
            // The sector has centre (10,10), radius 3 and angles from 0 to π/2, so the point has x
            // ≥ 10 and z ≥ 10.
            var ranged = GI.sceneMgr.GetNavMeshRandomPosOnRange(10, 10, 3, 0, Mathf.PI / 2);
            Assert.True(OnMesh(ranged) && ranged.x >= 10 && ranged.z >= 10, ranged.ToString());
        }

        [Fact]
        public void QuadTreeDemoMovesElementsAndColoursOverlaps()
        {
            Engine.Reset();
            UnityEngine.Random.InitState(3);
            var model = new GameObject("element");
            model.SetActive(false);
            model.AddComponent<MeshRenderer>();
            model.AddComponent<QTElement>();
            var host = new GameObject("demo");
            host.SetActive(false);
            // The model is set while the host is inactive; activating the host spawns 100 clones
            // of the model as children of the host.
            host.AddComponent<QTDemo>().qtElementModel = model;
            host.SetActive(true);
            var els = Enumerable.Range(0, host.transform.childCount).Select(i => host.transform.GetChild(i).GetComponent<QTElement>()).ToList();
            Assert.Equal(100, els.Count);
            var before = els.Select(e => e.transform.localPosition).ToList();
            Engine.Frames(1);
            for (int i = 0; i < els.Count; i++)
            {
                Vector3 d = els[i].transform.localPosition - before[i];
                // In one frame each element moves between 0.05 and 0.2 on both x and y.
                Assert.True(Mathf.Abs(d.x) >= 0.05f && Mathf.Abs(d.x) <= 0.2f && Mathf.Abs(d.y) >= 0.05f && Mathf.Abs(d.y) <= 0.2f, d.ToString());
            }
            var red = els.Where(e => els.Any(o => o != e && o.aabb.Intersect(e.aabb))).ToList();
            Assert.InRange(red.Count, 2, 98);
            // Elements whose aabb overlaps another element's turn red; all the others are white.
            Assert.All(els, e => Assert.Equal(red.Contains(e) ? Color.red : Color.white, e.GetComponent<MeshRenderer>().material.color));
        }
    }
}
