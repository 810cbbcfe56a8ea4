using UnityEngine;
using Xunit;

// The engine stand-in keeps static state (objects, time, managers), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Resets the engine stand-in and runs frames for a test.</summary>
    public static class Engine
    {
        public static void Reset() => EngineLoop.Reset();

        public static void Frames(int n, float dt = 1f / 30f)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame(dt);
        }
    }
}
