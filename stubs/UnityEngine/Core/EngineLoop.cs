// Stand-in for the Unity engine's player loop: object registry, messages, coroutines, frame order, time and settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineSettings
    {
        static string s_DataPath, s_Persistent, s_Streaming;

        public static string dataPath { get => s_DataPath ??= FindSrc(); set => s_DataPath = value; }
        public static string persistentDataPath { get => s_Persistent ??= Path.Combine(Directory.GetCurrentDirectory(), "persistent"); set => s_Persistent = value; }
        public static string streamingAssetsPath { get => s_Streaming ?? Path.Combine(dataPath, "StreamingAssets"); set => s_Streaming = value; }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string version = "1.0.0";
        public static int screenWidth = 720, screenHeight = 1280;
        // The screen's safe area; null means the whole screen.
        public static Rect? safeArea;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        static string FindSrc()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "src", "Scripts.csproj")))
                {
                    return Path.Combine(d.FullName, "src");
                }
            }
            return Directory.GetCurrentDirectory();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class EngineLoop
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<Action> s_NextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int buildingAsset;
        static bool s_InEof;

        // Like Unity's main-thread context: posted callbacks run at the start of the next frame.
        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { RunNextFrame(() => d(state)); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        static readonly LoopContext s_Context = new LoopContext();

        static EngineLoop() { InstallContext(); }

        static void InstallContext()
        {
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(s_Context);
            }
        }

        public static bool quitRequested { get; internal set; }
        internal static List<GameObject> Objects => new List<GameObject>(s_Objects);
        internal static void Register(GameObject go) { s_Objects.Add(go); }

        // Runs an action at the start of the next frame; safe to call from other threads.
        internal static void RunNextFrame(Action a)
        {
            lock (s_NextFrame)
            {
                s_NextFrame.Add(a);
            }
        }

        public static void Frame(float dt = 1f / 30f)
        {
            InstallContext();
            Time.frameCount++;
            // deltaTime always equals unscaledDeltaTime here because both come from the same
            // argument, and there is no timeScale as in Unity's Time.
            Time.deltaTime = dt;
            Time.unscaledDeltaTime = dt;
            Time.time += dt;
            Action[] posted;
            lock (s_NextFrame)
            {
                posted = s_NextFrame.ToArray();
                s_NextFrame.Clear();
            }
            foreach (Action a in posted)
            {
                Guard(a);
            }
            foreach (Component c in Snapshot())
            {
                if (!c.m_Started && IsLive(c))
                {
                    c.m_Started = true;
                    Send(c, "Start");
                }
            }
            SendMouse();
            SendToStarted("Update");
            RunCoroutines(false);
            foreach (Component c in Snapshot())
            {
                if (!c.m_Destroyed && c.gameObject.activeInHierarchy)
                {
                    Guard(() => c.EngineTick(dt));
                }
            }
            SendToStarted("LateUpdate");
            RunCoroutines(true);
            while (s_PendingDestroy.Count > 0)
            {
                Object[] list = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object o in list)
                {
                    DestroyNow(o);
                }
            }
            Input.EndFrame();
            if (quitRequested && !s_QuitSent)
            {
                s_QuitSent = true;
                Broadcast("OnApplicationQuit");
            }
        }

        static bool s_QuitSent;
        static GameObject s_MouseTarget;

        // OnMouseDown goes to the object whose collider lies under the pointer (a ray from Camera.main) when the left
        // button goes down; OnMouseUp goes to the same object on release.
        static void SendMouse()
        {
            // Only OnMouseDown and OnMouseUp are sent; OnMouseEnter, OnMouseOver, OnMouseExit,
            // OnMouseDrag and OnMouseUpAsButton, which Unity also sends, never are.
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            {
                s_MouseTarget = hit.collider.gameObject;
                SendToObject(s_MouseTarget, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && s_MouseTarget != null)
            {
                SendToObject(s_MouseTarget, "OnMouseUp");
                s_MouseTarget = null;
            }
        }

        static void SendToObject(GameObject go, string message)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (IsLive(c))
                {
                    Send(c, message);
                }
            }
        }

        public static void Reset()
        {
            DestroyRoots(true);
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_PendingDestroy.Clear();
            lock (s_NextFrame)
            {
                s_NextFrame.Clear();
            }
            Time.deltaTime = Time.unscaledDeltaTime = Time.time = 0f;
            Time.frameCount = 0;
            quitRequested = s_QuitSent = false;
            s_MouseTarget = null;
            Input.ResetState();
            PlayerPrefs.Drop();
            Resources.Drop();
            AssetBundle.Drop();
        }

        // Sends a message (e.g. OnApplicationPause with true) to every component of active objects.
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Component c in Snapshot())
            {
                if (c.m_Awoken && !c.m_Destroyed && c.gameObject.activeInHierarchy)
                {
                    Send(c, message, args);
                }
            }
        }

        static void SendToStarted(string message)
        {
            foreach (Component c in Snapshot())
            {
                if (c.m_Started && IsLive(c))
                {
                    Send(c, message);
                }
            }
        }

        static List<Component> Snapshot()
        {
            var list = new List<Component>();
            foreach (GameObject go in s_Objects)
            {
                list.AddRange(go.m_Components);
            }
            return list;
        }

        static bool IsLive(Component c)
        {
            return !c.m_Destroyed && c.m_Awoken && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy;
        }

        static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // A message sent with no value (Start, Update...) takes only a method without parameters.
        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo m))
            {
                return m;
            }
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.ContainsGenericParameters && mi.GetParameters().Length <= Math.Min(argc, 1))
                    {
                        m = mi;
                        break;
                    }
                }
                if (m != null)
                {
                    break;
                }
            }
            s_Methods[(type, name)] = m;
            return m;
        }

        // Also how the host hands one component a physics message, e.g. OnTriggerEnter(collider).
        public static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                // The return value is dropped, so a Start or other message written to return
                // IEnumerator only creates its enumerator and its body never runs, unlike Unity,
                // which starts such a Start as a coroutine.
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void Awaken(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.m_Destroyed && c.gameObject.activeInHierarchy)
            {
                Send(c, "OnEnable");
            }
        }

        // Destroys the root objects now: all of them, or those not marked DontDestroyOnLoad.
        internal static void DestroyRoots(bool all)
        {
            foreach (GameObject go in Objects)
            {
                if (go.transform.m_Parent == null && (all || !go.m_DontDestroy))
                {
                    DestroyNow(go);
                }
            }
        }

        internal static void Subtree(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform c in t.m_Children)
            {
                Subtree(c, list);
            }
        }

        internal static List<(GameObject, bool)> CaptureActive(GameObject root)
        {
            var objs = new List<GameObject>();
            Subtree(root.transform, objs);
            var list = new List<(GameObject, bool)>();
            foreach (GameObject go in objs)
            {
                list.Add((go, go.activeInHierarchy));
            }
            return list;
        }

        internal static void ApplyActiveChanges(List<(GameObject, bool)> before)
        {
            foreach ((GameObject go, bool was) in before)
            {
                bool now = go.activeInHierarchy;
                if (was == now || go.m_IsAsset)
                {
                    continue;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (now)
                    {
                        Awaken(c);
                    }
                    else
                    {
                        Disable(c);
                    }
                }
            }
        }

        static void Disable(Component c)
        {
            if (c.m_Awoken && c is Behaviour b && b.enabled)
            {
                Send(c, "OnDisable");
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!s_PendingDestroy.Contains(obj))
            {
                s_PendingDestroy.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                var objs = new List<GameObject>();
                Subtree(go.transform, objs);
                foreach (GameObject g in objs)
                {
                    if (g.activeInHierarchy && !g.m_IsAsset)
                    {
                        foreach (Component c in g.m_Components.ToArray())
                        {
                            Disable(c);
                        }
                    }
                }
                foreach (GameObject g in objs)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        if (c.m_Awoken)
                        {
                            Send(c, "OnDestroy");
                        }
                        c.m_Destroyed = true;
                    }
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
                go.transform.m_Parent?.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted.");
                    return;
                }
                if (c.gameObject.activeInHierarchy)
                {
                    Disable(c);
                }
                if (c.m_Awoken)
                {
                    Send(c, "OnDestroy");
                }
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = owner };
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                co.done = true;
                return;
            }
            object y = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            co.waitAtEof = y is WaitForEndOfFrame;
            co.waitedInEof = s_InEof;
            co.wait = y;
            if (y is WaitForSeconds w)
            {
                co.resumeTime = Time.time + w.seconds;
            }
            else if (y is IEnumerator inner)
            {
                co.wait = StartCoroutine(co.owner, inner);
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone && Time.frameCount > co.yieldFrame;
                case WaitForSeconds _: return Time.time >= co.resumeTime && Time.frameCount > co.yieldFrame;
                default: return Time.frameCount > co.yieldFrame;
            }
        }

        static void RunCoroutines(bool eof)
        {
            s_InEof = eof;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.waitAtEof != eof)
                {
                    continue;
                }
                if (eof ? co.yieldFrame < Time.frameCount || !co.waitedInEof : Ready(co))
                {
                    Step(co);
                }
            }
            s_Coroutines.RemoveAll(c => c.done);
            s_InEof = false;
        }
    }
}
