// The project's own framework (UnityBase): the global manager registry.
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
    /// Creates the managers still null; the game hands in resMgr, inputMgr and ubUtil first.
    /// </summary>
    public static void InstMgrs()
    {
        if (timerMgr == null) timerMgr = new TimerMgr();
        if (evtMgr == null) evtMgr = new EvtMgr();
        if (httpMgr == null) httpMgr = new HttpMgr();
        if (objPool == null) objPool = new ObjTypePool<RecyclableObj>();
    }

    public static void Init()
    {
        resMgr.Init();
        inputMgr.Init();
    }
}
