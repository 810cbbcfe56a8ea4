// The head of tolua's DelegateFactory (dict, Init, X_Event targets, factories defined nowhere else).
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class DelegateFactory
{
    public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();

    static DelegateFactory factory = new DelegateFactory();

    public static void Init()
    {
        Register();
    }

    static T Make<T>(LuaFunction func, LuaTable self, bool flag) where T : Delegate
    {
        return (T)LuaDelegate.Build(typeof(T), func, flag ? self : null);
    }

    class DG_Tweening_TweenCallback_int_Event : LuaDelegate<DG.Tweening.TweenCallback<int>> { public DG_Tweening_TweenCallback_int_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaDelegate<UnityEngine.RectTransform.ReapplyDrivenProperties> { public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_Camera_CameraCallback_Event : LuaDelegate<UnityEngine.Camera.CameraCallback> { public UnityEngine_Camera_CameraCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaDelegate<UnityEngine.Application.AdvertisingIdentifierCallback> { public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_Application_LowMemoryCallback_Event : LuaDelegate<UnityEngine.Application.LowMemoryCallback> { public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_Application_LogCallback_Event : LuaDelegate<UnityEngine.Application.LogCallback> { public UnityEngine_Application_LogCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_bool_Event : LuaDelegate<System.Action<bool>> { public System_Action_bool_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_string_Event : LuaDelegate<System.Action<string>> { public System_Action_string_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Func_bool_Event : LuaDelegate<System.Func<bool>> { public System_Func_bool_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaDelegate<UnityEngine.AudioClip.PCMReaderCallback> { public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaDelegate<UnityEngine.AudioClip.PCMSetPositionCallback> { public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_UnityEngine_AsyncOperation_Event : LuaDelegate<System.Action<UnityEngine.AsyncOperation>> { public System_Action_UnityEngine_AsyncOperation_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Event_EvtCallback_Event : LuaDelegate<UnityBase.Event.EvtCallback> { public UnityBase_Event_EvtCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Res_OnBatchLoading_Event : LuaDelegate<UnityBase.Res.OnBatchLoading> { public UnityBase_Res_OnBatchLoading_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Res_OnResLoadEnd_Event : LuaDelegate<UnityBase.Res.OnResLoadEnd> { public UnityBase_Res_OnResLoadEnd_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Res_OnResLoading_Event : LuaDelegate<UnityBase.Res.OnResLoading> { public UnityBase_Res_OnResLoading_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_float_Event : LuaDelegate<System.Action<float>> { public System_Action_float_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Game_Comp_MoveEndCallBack_Event : LuaDelegate<Game.Comp.MoveEndCallBack> { public Game_Comp_MoveEndCallBack_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_object_Event : LuaDelegate<System.Action<object>> { public System_Action_object_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Common_OnFPSChanged_Event : LuaDelegate<Common.OnFPSChanged> { public Common_OnFPSChanged_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_NotificationFramework_PendingNotification_Event : LuaDelegate<System.Action<NotificationFramework.PendingNotification>> { public System_Action_NotificationFramework_PendingNotification_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class NetC_OnConnect_Event : LuaDelegate<NetC.OnConnect> { public NetC_OnConnect_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class NetC_OnDisconnect_Event : LuaDelegate<NetC.OnDisconnect> { public NetC_OnDisconnect_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class NetC_HttpUtils_HttpTextCallback_Event : LuaDelegate<NetC.HttpUtils.HttpTextCallback> { public NetC_HttpUtils_HttpTextCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class NetC_HttpUtils_HttpBufferCallback_Event : LuaDelegate<NetC.HttpUtils.HttpBufferCallback> { public NetC_HttpUtils_HttpBufferCallback_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_UnityEngine_U2D_SpriteAtlas_Event : LuaDelegate<System.Action<UnityEngine.U2D.SpriteAtlas>> { public System_Action_UnityEngine_U2D_SpriteAtlas_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_UnityEngine_Texture2D_Event : LuaDelegate<System.Action<UnityEngine.Texture2D>> { public System_Action_UnityEngine_Texture2D_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class TPCamera_CameraExtraMovementDelegate_Event : LuaDelegate<TPCamera.CameraExtraMovementDelegate> { public TPCamera_CameraExtraMovementDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Game_Comp_EventTriggerListener_PointerEventDelegate_Event : LuaDelegate<Game.Comp.EventTriggerListener.PointerEventDelegate> { public Game_Comp_EventTriggerListener_PointerEventDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Game_Comp_EventTriggerListener_BaseEventDelegate_Event : LuaDelegate<Game.Comp.EventTriggerListener.BaseEventDelegate> { public Game_Comp_EventTriggerListener_BaseEventDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Game_Comp_EventTriggerListener_AxisEventDelegate_Event : LuaDelegate<Game.Comp.EventTriggerListener.AxisEventDelegate> { public Game_Comp_EventTriggerListener_AxisEventDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Event_EvtCallbackReturn_Event : LuaDelegate<UnityBase.Event.EvtCallbackReturn> { public UnityBase_Event_EvtCallbackReturn_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Predicate_UnityBase_Event_EvtData_Event : LuaDelegate<System.Predicate<UnityBase.Event.EvtData>> { public System_Predicate_UnityBase_Event_EvtData_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_UnityBase_Event_EvtData_Event : LuaDelegate<System.Action<UnityBase.Event.EvtData>> { public System_Action_UnityBase_Event_EvtData_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Comparison_UnityBase_Event_EvtData_Event : LuaDelegate<System.Comparison<UnityBase.Event.EvtData>> { public System_Comparison_UnityBase_Event_EvtData_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Action_string_string_Event : LuaDelegate<System.Action<string, string>> { public System_Action_string_string_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class UnityBase_Timer_OnTimerEvent_Event : LuaDelegate<UnityBase.Timer.OnTimerEvent> { public UnityBase_Timer_OnTimerEvent_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class System_Func_SceneBase_SceneObjects_SceneObject_bool_Event : LuaDelegate<System.Func<SceneBase.SceneObjects.SceneObject, bool>> { public System_Func_SceneBase_SceneObjects_SceneObject_bool_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Spine_Unity_UpdateBonesDelegate_Event : LuaDelegate<Spine.Unity.UpdateBonesDelegate> { public Spine_Unity_UpdateBonesDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }
    class Spine_Unity_SkeletonRenderer_InstructionDelegate_Event : LuaDelegate<Spine.Unity.SkeletonRenderer.InstructionDelegate> { public Spine_Unity_SkeletonRenderer_InstructionDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { } }

    public System.Action System_Action(LuaFunction func, LuaTable self, bool flag) => Make<System.Action>(func, self, flag);
    bool Check_System_Action(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Action), L, pos);
    void Push_System_Action(IntPtr L, System.Action o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction), L, pos);
    void Push_UnityEngine_Events_UnityAction(IntPtr L, UnityEngine.Events.UnityAction o) => ToLua.Push(L, o);
    public System.Predicate<int> System_Predicate_int(LuaFunction func, LuaTable self, bool flag) => Make<System.Predicate<int>>(func, self, flag);
    bool Check_System_Predicate_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Predicate<int>), L, pos);
    void Push_System_Predicate_int(IntPtr L, System.Predicate<int> o) => ToLua.Push(L, o);
#if !NO_UPDATEBONEDELEGATE
    public Spine.Unity.MeshGeneratorDelegate Spine_Unity_MeshGeneratorDelegate(LuaFunction func, LuaTable self, bool flag) => Make<Spine.Unity.MeshGeneratorDelegate>(func, self, flag);
    bool Check_Spine_Unity_MeshGeneratorDelegate(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(Spine.Unity.MeshGeneratorDelegate), L, pos);
    void Push_Spine_Unity_MeshGeneratorDelegate(IntPtr L, Spine.Unity.MeshGeneratorDelegate o) => ToLua.Push(L, o);
    public Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(LuaFunction func, LuaTable self, bool flag) => Make<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>(func, self, flag);
    bool Check_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), L, pos);
    void Push_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate o) => ToLua.Push(L, o);
#endif
    public System.Action<int> System_Action_int(LuaFunction func, LuaTable self, bool flag) => Make<System.Action<int>>(func, self, flag);
    bool Check_System_Action_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Action<int>), L, pos);
    void Push_System_Action_int(IntPtr L, System.Action<int> o) => ToLua.Push(L, o);
#if !NO_UPDATEBONEDELEGATE
    public System.Func<string,bool> System_Func_string_bool(LuaFunction func, LuaTable self, bool flag) => Make<System.Func<string,bool>>(func, self, flag);
    bool Check_System_Func_string_bool(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Func<string,bool>), L, pos);
    void Push_System_Func_string_bool(IntPtr L, System.Func<string,bool> o) => ToLua.Push(L, o);
    public Spine.AnimationState.TrackEntryDelegate Spine_AnimationState_TrackEntryDelegate(LuaFunction func, LuaTable self, bool flag) => Make<Spine.AnimationState.TrackEntryDelegate>(func, self, flag);
    bool Check_Spine_AnimationState_TrackEntryDelegate(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(Spine.AnimationState.TrackEntryDelegate), L, pos);
    void Push_Spine_AnimationState_TrackEntryDelegate(IntPtr L, Spine.AnimationState.TrackEntryDelegate o) => ToLua.Push(L, o);
    public Spine.AnimationState.TrackEntryEventDelegate Spine_AnimationState_TrackEntryEventDelegate(LuaFunction func, LuaTable self, bool flag) => Make<Spine.AnimationState.TrackEntryEventDelegate>(func, self, flag);
    bool Check_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(Spine.AnimationState.TrackEntryEventDelegate), L, pos);
    void Push_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, Spine.AnimationState.TrackEntryEventDelegate o) => ToLua.Push(L, o);
#endif
    public UnityEngine.Canvas.WillRenderCanvases UnityEngine_Canvas_WillRenderCanvases(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Canvas.WillRenderCanvases>(func, self, flag);
    bool Check_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Canvas.WillRenderCanvases), L, pos);
    void Push_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, UnityEngine.Canvas.WillRenderCanvases o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<bool> UnityEngine_Events_UnityAction_bool(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<bool>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_bool(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<bool>), L, pos);
    void Push_UnityEngine_Events_UnityAction_bool(IntPtr L, UnityEngine.Events.UnityAction<bool> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<string> UnityEngine_Events_UnityAction_string(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<string>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<string>), L, pos);
    void Push_UnityEngine_Events_UnityAction_string(IntPtr L, UnityEngine.Events.UnityAction<string> o) => ToLua.Push(L, o);
#if !NO_UPDATEBONEDELEGATE
    public UnityEngine.Events.UnityAction<UnityEngine.Vector2> UnityEngine_Events_UnityAction_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<UnityEngine.Vector2>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>), L, pos);
    void Push_UnityEngine_Events_UnityAction_UnityEngine_Vector2(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.Vector2> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<float, float> UnityEngine_Events_UnityAction_float_float(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<float, float>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_float_float(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<float, float>), L, pos);
    void Push_UnityEngine_Events_UnityAction_float_float(IntPtr L, UnityEngine.Events.UnityAction<float, float> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<int, string> UnityEngine_Events_UnityAction_int_string(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<int, string>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_int_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<int, string>), L, pos);
    void Push_UnityEngine_Events_UnityAction_int_string(IntPtr L, UnityEngine.Events.UnityAction<int, string> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<float, float, bool, bool> UnityEngine_Events_UnityAction_float_float_bool_bool(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<float, float, bool, bool>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_float_float_bool_bool(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<float, float, bool, bool>), L, pos);
    void Push_UnityEngine_Events_UnityAction_float_float_bool_bool(IntPtr L, UnityEngine.Events.UnityAction<float, float, bool, bool> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<int, int, string, string> UnityEngine_Events_UnityAction_int_int_string_string(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<int, int, string, string>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_int_int_string_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<int, int, string, string>), L, pos);
    void Push_UnityEngine_Events_UnityAction_int_int_string_string(IntPtr L, UnityEngine.Events.UnityAction<int, int, string, string> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<int, string, string, string> UnityEngine_Events_UnityAction_int_string_string_string(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<int, string, string, string>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_int_string_string_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<int, string, string, string>), L, pos);
    void Push_UnityEngine_Events_UnityAction_int_string_string_string(IntPtr L, UnityEngine.Events.UnityAction<int, string, string, string> o) => ToLua.Push(L, o);
    public UnityEngine.Events.UnityAction<string, string, UnityEngine.Vector2> UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<string, string, UnityEngine.Vector2>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<string, string, UnityEngine.Vector2>), L, pos);
    void Push_UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2(IntPtr L, UnityEngine.Events.UnityAction<string, string, UnityEngine.Vector2> o) => ToLua.Push(L, o);
    public UnityEngine.UI.InputField.OnValidateInput UnityEngine_UI_InputField_OnValidateInput(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.UI.InputField.OnValidateInput>(func, self, flag);
    bool Check_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.UI.InputField.OnValidateInput), L, pos);
    void Push_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, UnityEngine.UI.InputField.OnValidateInput o) => ToLua.Push(L, o);
#endif
    public UnityEngine.Events.UnityAction<float> UnityEngine_Events_UnityAction_float(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Events.UnityAction<float>>(func, self, flag);
    bool Check_UnityEngine_Events_UnityAction_float(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<float>), L, pos);
    void Push_UnityEngine_Events_UnityAction_float(IntPtr L, UnityEngine.Events.UnityAction<float> o) => ToLua.Push(L, o);
    public System.Comparison<int> System_Comparison_int(LuaFunction func, LuaTable self, bool flag) => Make<System.Comparison<int>>(func, self, flag);
    bool Check_System_Comparison_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Comparison<int>), L, pos);
    void Push_System_Comparison_int(IntPtr L, System.Comparison<int> o) => ToLua.Push(L, o);
    public System.Func<int, int> System_Func_int_int(LuaFunction func, LuaTable self, bool flag) => Make<System.Func<int, int>>(func, self, flag);
    bool Check_System_Func_int_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Func<int, int>), L, pos);
    void Push_System_Func_int_int(IntPtr L, System.Func<int, int> o) => ToLua.Push(L, o);
    public System.Func<UnityEngine.LogType, System.Object, System.Boolean> System_Func_UnityEngine_LogType_object_bool(LuaFunction func, LuaTable self, bool flag) => Make<System.Func<UnityEngine.LogType, System.Object, System.Boolean>>(func, self, flag);
    bool Check_System_Func_UnityEngine_LogType_object_bool(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(System.Func<UnityEngine.LogType, System.Object, System.Boolean>), L, pos);
    void Push_System_Func_UnityEngine_LogType_object_bool(IntPtr L, System.Func<UnityEngine.LogType, System.Object, System.Boolean> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<float> DG_Tweening_Core_DOGetter_float(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<float>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_float(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<float>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_float(IntPtr L, DG.Tweening.Core.DOGetter<float> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<float> DG_Tweening_Core_DOSetter_float(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<float>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_float(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<float>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_float(IntPtr L, DG.Tweening.Core.DOSetter<float> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<double> DG_Tweening_Core_DOGetter_double(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<double>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_double(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<double>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_double(IntPtr L, DG.Tweening.Core.DOGetter<double> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<double> DG_Tweening_Core_DOSetter_double(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<double>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_double(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<double>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_double(IntPtr L, DG.Tweening.Core.DOSetter<double> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<int> DG_Tweening_Core_DOGetter_int(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<int>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<int>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_int(IntPtr L, DG.Tweening.Core.DOGetter<int> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<int> DG_Tweening_Core_DOSetter_int(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<int>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_int(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<int>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_int(IntPtr L, DG.Tweening.Core.DOSetter<int> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<uint> DG_Tweening_Core_DOGetter_uint(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<uint>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_uint(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<uint>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_uint(IntPtr L, DG.Tweening.Core.DOGetter<uint> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<uint> DG_Tweening_Core_DOSetter_uint(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<uint>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_uint(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<uint>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_uint(IntPtr L, DG.Tweening.Core.DOSetter<uint> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<long> DG_Tweening_Core_DOGetter_long(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<long>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_long(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<long>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_long(IntPtr L, DG.Tweening.Core.DOGetter<long> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<long> DG_Tweening_Core_DOSetter_long(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<long>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_long(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<long>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_long(IntPtr L, DG.Tweening.Core.DOSetter<long> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<ulong> DG_Tweening_Core_DOGetter_ulong(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<ulong>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_ulong(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<ulong>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_ulong(IntPtr L, DG.Tweening.Core.DOGetter<ulong> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<ulong> DG_Tweening_Core_DOSetter_ulong(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<ulong>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_ulong(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<ulong>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_ulong(IntPtr L, DG.Tweening.Core.DOSetter<ulong> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<string> DG_Tweening_Core_DOGetter_string(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<string>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<string>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_string(IntPtr L, DG.Tweening.Core.DOGetter<string> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<string> DG_Tweening_Core_DOSetter_string(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<string>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_string(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<string>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_string(IntPtr L, DG.Tweening.Core.DOSetter<string> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Vector2> DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector2> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Vector2> DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector2> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Vector3> DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector3> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Vector3> DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector3> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Vector4> DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector4> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Vector4> DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector4> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Color> DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Color>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Color> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Color> DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Color>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Color> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.Rect> DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Rect> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.Rect> DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Rect> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), L, pos);
    void Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> o) => ToLua.Push(L, o);
    public DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>(func, self, flag);
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), L, pos);
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> o) => ToLua.Push(L, o);
    public DG.Tweening.TweenCallback DG_Tweening_TweenCallback(LuaFunction func, LuaTable self, bool flag) => Make<DG.Tweening.TweenCallback>(func, self, flag);
    bool Check_DG_Tweening_TweenCallback(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback), L, pos);
    void Push_DG_Tweening_TweenCallback(IntPtr L, DG.Tweening.TweenCallback o) => ToLua.Push(L, o);
    public UnityEngine.Video.VideoPlayer.EventHandler UnityEngine_Video_VideoPlayer_EventHandler(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Video.VideoPlayer.EventHandler>(func, self, flag);
    bool Check_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.EventHandler), L, pos);
    void Push_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.EventHandler o) => ToLua.Push(L, o);
    public UnityEngine.Video.VideoPlayer.ErrorEventHandler UnityEngine_Video_VideoPlayer_ErrorEventHandler(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Video.VideoPlayer.ErrorEventHandler>(func, self, flag);
    bool Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), L, pos);
    void Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.ErrorEventHandler o) => ToLua.Push(L, o);
    public UnityEngine.Video.VideoPlayer.TimeEventHandler UnityEngine_Video_VideoPlayer_TimeEventHandler(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Video.VideoPlayer.TimeEventHandler>(func, self, flag);
    bool Check_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), L, pos);
    void Push_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.TimeEventHandler o) => ToLua.Push(L, o);
    public UnityEngine.Video.VideoPlayer.FrameReadyEventHandler UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(LuaFunction func, LuaTable self, bool flag) => Make<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>(func, self, flag);
    bool Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, int pos) => TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), L, pos);
    void Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.FrameReadyEventHandler o) => ToLua.Push(L, o);
}
