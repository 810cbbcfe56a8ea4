using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state (objects, time, managers), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Resets the engine stand-in, starts the game's managers and runs frames for a test.</summary>
    public static class Engine
    {
        static readonly string persistent0 = EngineSettings.persistentDataPath, streaming0 = EngineSettings.streamingAssetsPath;
        static readonly int width0 = EngineSettings.screenWidth, height0 = EngineSettings.screenHeight;

        // Also puts back the settings that tests change, so no test depends on another's.
        public static void Reset()
        {
            EngineLoop.Reset();
            EngineSettings.persistentDataPath = persistent0;
            EngineSettings.streamingAssetsPath = streaming0;
            EngineSettings.screenWidth = width0;
            EngineSettings.screenHeight = height0;
            EngineSettings.safeArea = null;
            AndroidJavaObject.answer = null;
            UnityEngine.AI.NavMesh.triangulation = UnityEngine.AI.NavMesh.DefaultSquare();
        }

        public static void Frames(int n, float dt = 1f / 30f)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame(dt);
        }

        // Frames in real time until done (downloads and sockets run on worker threads).
        public static void Until(Func<bool> done, Action eachFrame = null)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out");
                Frames(1);
                eachFrame?.Invoke();
                Thread.Sleep(2);
            }
        }

        public static void Write(string dir, string rel, string text)
        {
            string path = Path.Combine(dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        // A left click: pressed for one frame, released the next.
        public static void Click()
        {
            Input.SetMouseButton(0, true);
            Frames(1);
            Input.SetMouseButton(0, false);
            Frames(1);
        }

        public static GameObject MainCamera(Vector3 pos)
        {
            var go = new GameObject("cam") { tag = "MainCamera" };
            go.transform.position = pos;
            go.AddComponent<Camera>();
            return go;
        }

        public static void Near(Vector3 want, Vector3 got, float eps = 0.05f)
        {
            Assert.True(Vector3.Distance(want, got) <= eps, $"want {want}, got {got}");
        }

        // The engine's log lines ("Type text") while in use.
        public sealed class Logs : List<string>, IDisposable
        {
            public Logs() { Application.logMessageReceived += OnLog; }
            void OnLog(string text, string stack, LogType type) { Add(type + " " + text); }
            public void Dispose() { Application.logMessageReceived -= OnLog; }
        }

        /// <summary>A new empty folder under the temp path.</summary>
        public static string TempDir(string tag)
        {
            string dir = Path.Combine(Path.GetTempPath(), tag + "_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Clears GI's and UB's managers, so the next GI.InstMgrs creates them anew.</summary>
        public static void ClearManagers()
        {
            GI.timerMgr = null;
            GI.evtMgr = null;
            GI.resMgr = null;
            GI.httpMgr = null;
            GI.inputMgr = null;
            GI.util = null;
            GI.objPool = null;
            GI.soMgr = null;
            GI.sceneMgr = null;
            GI.netMgr = null;
            GI.soundMgr = null;
            GI.platformMgr = null;
            GI.luaMgr = null;
            GI.adMgr = null;
            UB.timerMgr = null;
            UB.evtMgr = null;
            UB.httpMgr = null;
            UB.objPool = null;
            UB.resMgr = null;
            UB.inputMgr = null;
            UB.ubUtil = null;
        }

        /// <summary>Starts fresh managers as GameStart.Awake does: GI.InstMgrs, GI.Init, then the timer's update.</summary>
        public static void StartManagers()
        {
            ClearManagers();
            GI.InstMgrs();
            GI.Init();
            GI.timerMgr.StartUpdate();
        }

        /// <summary>
        /// Starts the game as GameInit does, by adding GameStart (its Awake creates and starts every manager),
        /// over a fresh run folder holding the shipped files given as (path, text).
        /// </summary>
        public static void BootGame(params (string path, string text)[] files)
        {
            Reset();
            string dir = TempDir("game");
            EngineSettings.streamingAssetsPath = Path.Combine(dir, "sa");
            EngineSettings.persistentDataPath = Path.Combine(dir, "data");
            Directory.CreateDirectory(EngineSettings.persistentDataPath);
            Write(EngineSettings.streamingAssetsPath, "lua/lua1/LuaInit.lua", "");
            foreach (var f in files)
            {
                Write(EngineSettings.streamingAssetsPath, f.path, f.text);
            }
            ClearManagers();
            new GameObject("GameStart").AddComponent<GameStart>();
        }

        public static void Boot()
        {
            Reset();
            StartManagers();
        }
    }
}
