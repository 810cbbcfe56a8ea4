// The project's own framework (UnityBase): the global manager registry, written from src/'s calls.
using UnityBase.Event;
using UnityBase.Net;
using UnityBase.ObjPool;
using UnityBase.Res;
using UnityBase.Timer;
using UnityBase.UAct;
using UnityBase.Util;

public static class UB
{
    public static TimerMgr timerMgr;
    public static EvtMgr evtMgr;
    public static HttpMgr httpMgr;
    public static ObjTypePool<RecyclableObj> objPool;
    public static ResMgr resMgr;
    public static InputMgr inputMgr;
    public static UBUtil ubUtil;

    /// <summary>
    /// Creates only the managers still null, so a game can hand in its own subclasses first.
    /// </summary>
    public static void InstMgrs()
    {
        if (timerMgr == null) timerMgr = new TimerMgr();
        if (evtMgr == null) evtMgr = new EvtMgr();
        if (httpMgr == null) httpMgr = new HttpMgr();
        if (objPool == null) objPool = new ObjTypePool<RecyclableObj>();
        if (resMgr == null) resMgr = new ResMgr();
        if (inputMgr == null) inputMgr = new InputMgr();
        if (ubUtil == null) ubUtil = new UBUtil(false);
    }

    /// <summary>
    /// Timer and events first: the resource and input managers register timers in their Init.
    /// </summary>
    public static void Init()
    {
        timerMgr.Init();
        evtMgr.Init();
        resMgr.Init();
        inputMgr.Init();
    }
}
