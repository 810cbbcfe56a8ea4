/*
 * Holds the game's global settings: a fixed portrait orientation, reference size and frame rate,
 * editor and publish paths, resource list file names, and download and shutdown flags that other
 * code reads and writes as plain static fields.
 */
using UnityEngine;

/// <summary>
/// 游戏常量
/// </summary>
public class GameConst
{
    //固定为竖屏
    public static bool isScreenVertical
    {
        get
        {
            return true;
        }
    }

    //打开游戏加载LUA脚本还是直接调用C#的MuMain.cs
    public static bool UpdateMode = true;

    public const int STANDARD_WIDTH = 1024;
    public const int STANDARD_HEIGHT = 2048;
    public const int FRAME_RATE = 60;

    //打开或者关闭AB测试
    public const bool OpenABTest = false;



    public static string[] BuildScenes = new string[] {
         "Assets/GameInit.unity" , //初始化场景
    };

    public static bool AsyncDownloadPause = false;//异步下载
    public static bool PartPackageIsDone = false; //局部资源下载
    public static bool GamePause = false; //当游戏下载异常时（游戏暂停）
    public static bool GameShutdown = false;//当游戏服务器报错（游戏下架）
    public static bool PartPackageNetError = false; //是否网络错误

    public static string WebUrl
    {
        get
        {
            // The GAME_WEB_URL environment variable wins when it is set; otherwise the built-in
            // address is used.
            return System.Environment.GetEnvironmentVariable("GAME_WEB_URL") ?? "http://203.0.113.10/";
        }
    }

    public static string partresourcesUrl
    {
        get
        {
            // With a WebUrl that ends in a slash and version 1.2.0, this yields WebUrl followed by
            // part_1.2.0/.
            return WebUrl + "part_" + Application.version + "/";
        }
    }

    //AB包内文件列表
    public const string AbContainsAssets = "ab_contains_assets.txt";

    //prefab根据assetPath返回ab包名
    public const string PrefabDependsFileName = "prefab_depends.txt";

    //编辑器模式下默认的资源所在子目录
    public const string EditorResRoot = "Resource";

    public static string editorDataPath
    {
        get
        {
            // In the editor dataPath is the Assets folder, so the two parent steps climb out of
            // the project folder, and 1.clientData lies beside it.
            return Application.dataPath + "/../../1.clientData";
        }
    }

    //AB包相对于资源根目录的目录偏移值
    public const int OffsetAB = 2;

    //打包路径
    public static string publishPath
    {
        get
        {
            return Application.dataPath + "/../../6.publish/";
        }
    }


}
