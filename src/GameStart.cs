/*
 * Starts the game from a Unity component. Awake calls GI.InstMgrs and then GI.Init, starts the
 * timer update, attaches an HttpUtils component and chains folder preloads whose last callback
 * runs the Lua init. Focus, pause and quit are forwarded as events.
 */
using UnityEngine;
using ETCLoader;
using UnityBase.Event;
public class GameStart : MonoBehaviour
{
    private   GameObject cameraGObj;

    void Awake()
    {
        GI.InstMgrs();
        GI.Init();
        GI.timerMgr.StartUpdate();
        NetC.HttpUtils.Instance = gameObject.AddComponent<NetC.HttpUtils>();
        DoGameInit();
    }

    public void DoGameInit()
    {
        // Each preload begins only in the previous one's callback, so ToLua loads first. An
        // abTestIndex of 0 picks lua1 and lua2, and any other value picks the _b folders.
        GI.resMgr.PreLoadFolder("lua/ToLua",true,()=>{
            if(GI.luaMgr.abTestIndex==0){
                GI.resMgr.PreLoadFolder("lua/lua1",true,()=>{
                    GI.resMgr.PreLoadFolder("lua/lua2",true,()=> OnLuaLoaded());
                });
            }else{
                GI.resMgr.PreLoadFolder("lua/lua1_b",true,()=>{
                    GI.resMgr.PreLoadFolder("lua/lua2_b",true,()=> OnLuaLoaded());
                });
            }
        });
    }

    void OnLuaLoaded()
    {
        GI.luaMgr.DoLuaInit();
    }

    private void OnApplicationFocus(bool focus)
    {
        GI.evtMgr.Event(EvtEnum.ON_GAME_FOCUS, focus); 
    }
    private void OnApplicationPause(bool pause)
    {
        GI.evtMgr.Event(EvtEnum.ON_GAME_PAUSE, pause); 
    }
    private void OnApplicationQuit()
    {
        // Quit has no payload, so null is sent.
        GI.evtMgr.Event(EvtEnum.ON_GAME_QUIT, null); 
    }
}
