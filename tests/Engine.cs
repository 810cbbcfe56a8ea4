using System.IO;
using System.Reflection;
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
            UnityEngine.AI.NavMesh.triangulation = UnityEngine.AI.NavMesh.DefaultSquare();
        }

        public static void Frames(int n, float dt = 1f / 30f)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame(dt);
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
            foreach (var t in new[] { typeof(GI), typeof(UB) })
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static)) f.SetValue(null, null);
        }

        /// <summary>Starts fresh managers as GameStart.Awake does: GI.InstMgrs, GI.Init, then the timer's update.</summary>
        public static void StartManagers()
        {
            ClearManagers();
            GI.InstMgrs();
            GI.Init();
            GI.timerMgr.StartUpdate();
        }
    }
}
