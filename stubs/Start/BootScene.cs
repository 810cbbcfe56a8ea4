// Stand-in for the Unity player's part at start: the installed player's files and the boot scene Assets/GameInit.unity.
using System;
using System.IO;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

public static class BootScene
{
    // Lays out a player under root: root/Game/Game_Data (Application.dataPath) gets src/'s Resources and StreamingAssets,
    // and the game's data folder, GameInit.m_DataPath (dataPath/../../1.clientData/ on desktop), is root/1.clientData.
    public static void Install(string root)
    {
        string src = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(src, "src", "Scripts.csproj")))
        {
            src = Path.GetDirectoryName(src);
        }
        string data = Path.Combine(root, "Game", "Game_Data");
        foreach (string folder in new[] { "Resources", "StreamingAssets" })
        {
            string from = Path.Combine(src, "src", folder);
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(data, folder, Path.GetRelativePath(from, f));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to, true);
            }
        }
        EngineSettings.dataPath = data;
        EngineSettings.streamingAssetsPath = Path.Combine(data, "StreamingAssets");
        EngineSettings.persistentDataPath = Path.Combine(root, "1.clientData");
    }

    // Starts the update server stand-in on the folder and points GameConst.WebUrl at it.
    public static UpdateServer Serve(string folder)
    {
        Directory.CreateDirectory(folder);
        var server = new UpdateServer(folder);
        Environment.SetEnvironmentVariable("GAME_WEB_URL", server.url);
        return server;
    }

    // The boot scene's objects: the UI root (canvas, scaler, camera and its five roots) and GameInit.
    public static GameInit Create()
    {
        var go = new GameObject("UIRoot", typeof(RectTransform));
        var cam = new GameObject("UICamera").AddComponent<Camera>();
        cam.transform.SetParent(go.transform);
        var canvas = go.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = cam;
        var scaler = go.AddComponent<CanvasScaler>();
        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        scaler.referenceResolution = new Vector2(GameConst.STANDARD_WIDTH, GameConst.STANDARD_HEIGHT);
        var ui = go.AddComponent<UIRoot>();
        ui.uiFloatRoot = Root(go, "uiFloatRoot");
        ui.lowRoot = Root(go, "lowRoot");
        ui.normalRoot = Root(go, "normalRoot");
        ui.popRoot = Root(go, "popRoot");
        ui.tipsRoot = Root(go, "tipsRoot");
        return new GameObject("GameInit").AddComponent<GameInit>();
    }

    static Transform Root(GameObject parent, string name)
    {
        var t = new GameObject(name, typeof(RectTransform)).transform;
        t.SetParent(parent.transform, false);
        return t;
    }
}
