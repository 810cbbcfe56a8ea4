/*
 * Holds the game's manager singletons as static fields and builds and starts them in two steps.
 * InstMgrs creates each manager only while its field is still null, so repeated calls keep the
 * existing instances. The resource, input and util managers are created first and handed to UB
 * before UB.InstMgrs runs; the timer, event, http and pool managers are copied back from UB
 * afterwards. InstMgrs must run before Init, because Init dereferences the fields that InstMgrs
 * fills.
 */
using SceneBase.SceneObjects;
using UnityBase.Event;
using UnityBase.Net;
using UnityBase.ObjPool;
using UnityBase.Timer;
using Game.Res;
using Game.Scene;
using Game.UAct;
using Game.Util;
using NetC;
using Game.Sound;
using UnityEngine;
using Game.Platform;
using NotificationFramework;
using Game.Lua;

/// <summary>
/// 全局引用
/// </summary>
public class GI
{
    public static TimerMgr timerMgr;
    public static EvtMgr evtMgr;
    public static GResMgr resMgr;
    public static HttpMgr httpMgr;
    public static GInputMgr inputMgr;
    public static GUtil util;
    public static ObjTypePool<RecyclableObj> objPool;

    public static SceneObjectMgr soMgr;

    public static SceneMgr sceneMgr;

    public static NetMgr netMgr;

    public static SoundMgr soundMgr;
    public static PlatformMgr platformMgr;

    public static LuaMgr luaMgr;

    /// <summary>
    /// Not a stored field; each read returns NotificationsMgr.instance.
    /// </summary>
    public static NotificationsMgr notificationMgr { get { return NotificationsMgr.instance; } }

    public static AdMgr adMgr;

    /// <summary>
    /// 实例化各个管理器
    /// </summary>
    public static void InstMgrs()
    {
        PlatformMgr.TryCreatePlatformMgr();
        if (resMgr == null)
        {
            resMgr = new GResMgr();
        }
        UB.resMgr = resMgr;
        if (inputMgr == null)
        {
            inputMgr = new GInputMgr();
        }
        UB.inputMgr = inputMgr;
        if (util == null)
        {
            util = new GUtil();
        }
        UB.ubUtil = util;

        // Runs after the three UB assignments above, so UB.InstMgrs already sees the game's
        // resource, input and util managers.
        UB.InstMgrs();

        // These four come from UB and are only set after UB.InstMgrs, so they read null before
        // that.
        timerMgr = UB.timerMgr;
        evtMgr = UB.evtMgr;
        httpMgr = UB.httpMgr;
        objPool = UB.objPool;

        if (soMgr == null)
        {
            soMgr = new SceneObjectMgr();
        }
        if (netMgr == null)
        {
            netMgr = new NetMgr();
        }
        if (sceneMgr == null)
        {
            sceneMgr = new SceneMgr();
        }
        if (soundMgr == null)
        {
            soundMgr = new SoundMgr();
        }
        if (luaMgr == null)
        {
            luaMgr = new LuaMgr();
        }
        if (sceneMgr == null)
        {
            sceneMgr = new SceneMgr();
        }
        if (adMgr == null)
        {
            adMgr = new AdMgr();
        }
    }

    /// <summary>
    /// 初始化各个管理器
    /// </summary>
    public static void Init()
    {
        UB.Init();
        // platformMgr is never assigned in this class, so other code must set it before this call.
        platformMgr.Init();
        soMgr.Init();
        netMgr.Init();
        sceneMgr.Init();
        soundMgr.Init();
        luaMgr.Init();
        adMgr.Init();
        notificationMgr.Init();
    }


    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }

    public static void LogWarn(string msg)
    {
        Debug.LogWarning(msg);
    }
}
