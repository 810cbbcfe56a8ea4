using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    public class Issue7SceneTests
    {
        // A fresh engine and managers, joined as GameStart.Awake joins them.
        static SceneObjectMgr Boot()
        {
            Engine.Reset();
            NavMesh.triangulation = NavMesh.DefaultSquare();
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
            return GI.soMgr;
        }

        // A model whose body (with a capsule, as the prefabs have) comes from the scene GameObject pool.
        static ModelObject Model(string url, float x = 0, float z = 0, int layer = 0)
        {
            var body = new GameObject(url) { layer = layer };
            body.AddComponent<CapsuleCollider>();
            GI.soMgr.RecycleSceneGo(url, body);
            var mo = GI.soMgr.GetFreeObj<ModelObject>();
            mo.Init();
            mo.SetPos(x, 0, z);
            mo.SetModelUrl(url);
            return mo;
        }

        static Camera MainCamera(Vector3 pos)
        {
            var go = new GameObject("cam") { tag = "MainCamera" };
            go.transform.position = pos;
            return go.AddComponent<Camera>();
        }

        static void Near(Vector3 want, Vector3 got, float eps = 0.05f)
        {
            Assert.True(Vector3.Distance(want, got) <= eps, $"want {want}, got {got}");
        }

        // The engine's message to a script, e.g. OnTriggerEnter(collider).
        static void Send(UnityEngine.Component c, string msg, object arg)
        {
            c.GetType().GetMethod(msg, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, new[] { arg });
        }

        [Fact]
        public void SceneObjectsListAreaQueriesAndGoPool()
        {
            var mgr = Boot();
            mgr.OnSceneLoaded(0, 100, 0, 100);
            int maxID = mgr.maxID;
            var so = mgr.GetFreeObj<SceneObject>();
            Assert.Equal(maxID + 1, mgr.maxID);
            so.id = 1;
            so.radius = 2;
            so.scaleXYZ = 3;
            so.SetPos(10, 0, 10);
            Assert.Equal(6f, so.realRadius);
            Assert.Equal((4f, 16f, 4f, 16f), (so.aabb.xMin, so.aabb.xMax, so.aabb.yMin, so.aabb.yMax));
            mgr.AddObjToList(so);
            mgr.AddObjToList(mgr.GetFreeObj<SceneObject>());
            Assert.Equal(1, mgr.objCount);
            Assert.Same(so, mgr.GetObj(1));
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(5, 15, 5, 15));
            Assert.Equal(new[] { 1 }, mgr.GetObjsInCircle(10, 10, 2));
            Assert.Empty(mgr.GetObjsInRect(60, 70, 60, 70));

            so.SetPos(80, 0, 80);
            Engine.Frames(1);
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(75, 85, 75, 85));
            Assert.Empty(mgr.GetObjsInRect(5, 15, 5, 15));
            mgr.OnSceneLoaded(0, 200, 0, 200);
            Assert.Empty(mgr.GetObjsInRect(75, 85, 75, 85));
            Engine.Frames(1);
            Assert.Equal(new[] { 1 }, mgr.GetObjsInRect(75, 85, 75, 85));

            mgr.RemoveObjFromList(1);
            Assert.Null(mgr.GetObj(1));
            Assert.Null(so.transform);
            var again = mgr.GetFreeObj<SceneObject>();
            Assert.Same(so, again);
            Assert.True(again.renderObject.activeSelf);
            Assert.True(again.visible);
            again.visible = false;
            Assert.False(again.renderObject.activeSelf);

            var go = new GameObject("b");
            mgr.RecycleSceneGo("b.prefab", go);
            Assert.False(go.activeSelf);
            Assert.Equal("GoPool", go.transform.parent.name);
            Assert.Same(go, mgr.GetSceneGo("b.prefab"));
            Assert.True(go.activeSelf);
            Assert.Null(mgr.GetSceneGo("b.prefab"));
            mgr.RecycleSceneGo("b.prefab", go);
            UnityEngine.Object.DestroyImmediate(go);
            Assert.True(mgr.GetSceneGo("b.prefab") == null);
        }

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
            var mgr = Boot();
            var so = mgr.GetFreeObj<SceneObject>();
            var c = so.AddComponent<Ticker>("t");
            Assert.Same(c, so.AddComponent<Ticker>("t"));
            Assert.Same(c, so.GetComponent("t"));
            Assert.Equal((so, "t", 1), (c.owner as SceneObject, c.compName, c.added));
            Engine.Frames(4);
            Assert.Equal(2, c.ticks);

            so.RemoveComponent("t");
            Assert.Equal(1, c.removed);
            Assert.Null(c.owner);
            Assert.Null(so.GetComponent("t"));
            Engine.Frames(4);
            Assert.Equal(2, c.ticks);

            Assert.Same(c, so.AddComponent<Ticker>("u"));
            Engine.Frames(2);
            Assert.Equal(3, c.ticks);
            mgr.RecycleObj(so);
            Assert.Equal(2, c.removed);
            Engine.Frames(2);
            Assert.Equal(3, c.ticks);
        }

        [Fact]
        public void ModelBodyFromPoolOrBundleRaisesAttached()
        {
            var mgr = Boot();
            var seen = new List<object>();
            var body = new GameObject("hero");
            mgr.RecycleSceneGo("m/hero.prefab", body);
            var mo = mgr.GetFreeObj<ModelObject>();
            mo.Init();
            mo.evtCtrl.On(1001, (v, p) => seen.Add(v));
            mo.SetMainBodyOffectPos(new Vector3(0, 1, 0));
            mo.SetModelUrl("m/hero.prefab");
            Assert.Same(body, mo.mainBody);
            Assert.Same(mo.transform, body.transform.parent);
            Assert.Equal(1f, body.transform.localPosition.y);
            Assert.Equal(new object[] { mo }, seen);

            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "i7"));
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "i7/m.ab"), "boss\tGameObject\n");
            GI.resMgr.SetAbContains(new UnityBase.Res.ResData { obj = "i7/m.ab\n\tm/boss.prefab\n" });
            var mo2 = mgr.GetFreeObj<ModelObject>();
            mo2.Init();
            mo2.evtCtrl.On(1001, (v, p) => seen.Add(v));
            mo2.SetModelUrl("m/boss.prefab");
            Assert.Null(mo2.mainBody);
            Engine.Frames(3);
            Assert.Equal("boss(Clone)", mo2.mainBody.name);
            Assert.Same(mo2, seen[1]);
            var first = mo2.mainBody;
            mo2.SetModelUrl("m/boss.prefab");
            Engine.Frames(3);
            Assert.Same(first, mo2.mainBody);
            Assert.Equal(2, seen.Count);

            mo.needRecycleRes = true;
            mgr.RecycleObj(mo);
            Assert.Same(body, mgr.GetSceneGo("m/hero.prefab"));
        }
    }
}
