// The start program: plays the Unity player's part (installs the player, runs the update server stand-in, loads the boot scene, runs frames).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    // Usage: Start [--frames N] [--seconds S] [--data DIR] [--serve DIR]. DIR defaults: run/ under the working folder, and DIR/server.
    static int Main(string[] args)
    {
        int frames = 0;
        double seconds = 0;
        string root = "run", serve = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--frames": frames = int.Parse(args[i + 1]); break;
                case "--seconds": seconds = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
                case "--data": root = args[i + 1]; break;
                case "--serve": serve = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        root = Path.GetFullPath(root);
        BootScene.Install(root);
        if (serve == null)
        {
            // The default server holds the shipped files list, so the boot finds no update.
            serve = Path.Combine(root, "server");
            string list = Path.Combine(serve, "update_all", "files.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            File.Copy(Path.Combine(EngineSettings.streamingAssetsPath, "files.txt"), list, true);
        }
        using (var server = BootScene.Serve(serve))
        {
            Console.WriteLine("Update server " + server.url + " serves " + server.root + "; data folder " + Path.Combine(root, "1.clientData"));
            BootScene.Create();
            var clock = Stopwatch.StartNew();
            double t = 0;
            for (int n = 0; (frames <= 0 || n < frames) && (seconds <= 0 || clock.Elapsed.TotalSeconds < seconds) && !EngineLoop.quitRequested; n++)
            {
                float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
                EngineLoop.Frame(dt);
                t += dt;
                int wait = (int)((t - clock.Elapsed.TotalSeconds) * 1000);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
        }
        return 0;
    }
}
