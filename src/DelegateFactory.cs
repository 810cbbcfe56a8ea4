using System;
using UnityEngine;
using UnityEngine.Events;
using LuaInterface;
using SceneBase.SceneObjects;
using Game.Comp;
using UnityBase.Res;
using UnityBase.Event;
using UnityBase.Timer;

public partial class DelegateFactory
{
    public static void Register()
    {
        dict.Clear();

        dict.Add(typeof(System.Action), new DelegateFactory.DelegateCreate(factory.System_Action));

#if !NO_UPDATEBONEDELEGATE
        dict.Add(typeof(Spine.Unity.UpdateBonesDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_UpdateBonesDelegate));
#endif

        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction));
        dict.Add(typeof(System.Predicate<int>), new DelegateFactory.DelegateCreate(factory.System_Predicate_int));

#if !NO_UPDATEBONEDELEGATE
        dict.Add(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_InstructionDelegate));
        dict.Add(typeof(Spine.Unity.MeshGeneratorDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_MeshGeneratorDelegate));
        dict.Add(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate));
#endif

        dict.Add(typeof(System.Action<int>), new DelegateFactory.DelegateCreate(factory.System_Action_int));

#if !NO_UPDATEBONEDELEGATE
        dict.Add(typeof(System.Func<string,bool>), new DelegateFactory.DelegateCreate(factory.System_Func_string_bool));
        dict.Add(typeof(Spine.AnimationState.TrackEntryDelegate), new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryDelegate));
        dict.Add(typeof(Spine.AnimationState.TrackEntryEventDelegate), new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryEventDelegate));
#endif

        dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), new DelegateFactory.DelegateCreate(factory.UnityEngine_Canvas_WillRenderCanvases));
        dict.Add(typeof(UnityEngine.Events.UnityAction<bool>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_bool));
        dict.Add(typeof(UnityEngine.Events.UnityAction<string>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_string));

#if !NO_UPDATEBONEDELEGATE
        dict.Add(typeof(UnityEngine.Events.UnityAction<Vector2>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_Vector2));
        dict.Add(typeof(UnityEngine.Events.UnityAction<float, float>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_float_float));
        dict.Add(typeof(UnityEngine.Events.UnityAction<int, string>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_int_string));
        dict.Add(typeof(UnityEngine.Events.UnityAction<float, float, bool, bool>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_float_float_bool_bool));
        dict.Add(typeof(UnityEngine.Events.UnityAction<int, int, string, string>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_int_int_string_string));
        dict.Add(typeof(UnityEngine.Events.UnityAction<int, string, string, string>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_int_string_string_string));
        dict.Add(typeof(UnityEngine.Events.UnityAction<string, string, Vector2>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2));
        dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_InputField_OnValidateInput));
#endif

        dict.Add(typeof(UnityEngine.Events.UnityAction<float>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_float));
        dict.Add(typeof(System.Comparison<int>), new DelegateFactory.DelegateCreate(factory.System_Comparison_int));
        dict.Add(typeof(System.Func<int, int>), new DelegateFactory.DelegateCreate(factory.System_Func_int_int));
        dict.Add(typeof(System.Func<UnityEngine.LogType, System.Object, System.Boolean>), new DelegateFactory.DelegateCreate(factory.System_Func_UnityEngine_LogType_object_bool));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_float));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_float));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_double));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_double));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_int));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_int));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_uint));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_uint));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_ulong));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_ulong));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_string));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_string));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Color));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Color));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        dict.Add(typeof(DG.Tweening.TweenCallback), new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback));
        dict.Add(typeof(DG.Tweening.TweenCallback<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback_int));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.EventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_EventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_TimeEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), new DelegateFactory.DelegateCreate(factory.UnityEngine_RectTransform_ReapplyDrivenProperties));
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LogCallback));
        dict.Add(typeof(System.Action<bool>), new DelegateFactory.DelegateCreate(factory.System_Action_bool));
        dict.Add(typeof(System.Action<string>), new DelegateFactory.DelegateCreate(factory.System_Action_string));
        dict.Add(typeof(System.Func<bool>), new DelegateFactory.DelegateCreate(factory.System_Func_bool));
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        dict.Add(typeof(System.Action<AsyncOperation>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));
        dict.Add(typeof(EvtCallback), new DelegateFactory.DelegateCreate(factory.UnityBase_Event_EvtCallback));
        dict.Add(typeof(OnBatchLoading), new DelegateFactory.DelegateCreate(factory.UnityBase_Res_OnBatchLoading));
        dict.Add(typeof(OnResLoadEnd), new DelegateFactory.DelegateCreate(factory.UnityBase_Res_OnResLoadEnd));
        dict.Add(typeof(OnResLoading), new DelegateFactory.DelegateCreate(factory.UnityBase_Res_OnResLoading));
        dict.Add(typeof(System.Action<float>), new DelegateFactory.DelegateCreate(factory.System_Action_float));
        dict.Add(typeof(MoveEndCallBack), new DelegateFactory.DelegateCreate(factory.Game_Comp_MoveEndCallBack));
        dict.Add(typeof(System.Action<object>), new DelegateFactory.DelegateCreate(factory.System_Action_object));
        dict.Add(typeof(Common.OnFPSChanged), new DelegateFactory.DelegateCreate(factory.Common_OnFPSChanged));
        dict.Add(typeof(System.Action<NotificationFramework.PendingNotification>), new DelegateFactory.DelegateCreate(factory.System_Action_NotificationFramework_PendingNotification));
        dict.Add(typeof(NetC.OnConnect), new DelegateFactory.DelegateCreate(factory.NetC_OnConnect));
        dict.Add(typeof(NetC.OnDisconnect), new DelegateFactory.DelegateCreate(factory.NetC_OnDisconnect));
        dict.Add(typeof(NetC.HttpUtils.HttpTextCallback), new DelegateFactory.DelegateCreate(factory.NetC_HttpUtils_HttpTextCallback));
        dict.Add(typeof(NetC.HttpUtils.HttpBufferCallback), new DelegateFactory.DelegateCreate(factory.NetC_HttpUtils_HttpBufferCallback));
        dict.Add(typeof(System.Action<UnityEngine.U2D.SpriteAtlas>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_U2D_SpriteAtlas));
        dict.Add(typeof(System.Action<UnityEngine.Texture2D>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_Texture2D));
        dict.Add(typeof(TPCamera.CameraExtraMovementDelegate), new DelegateFactory.DelegateCreate(factory.TPCamera_CameraExtraMovementDelegate));
        dict.Add(typeof(EventTriggerListener.PointerEventDelegate), new DelegateFactory.DelegateCreate(factory.Game_Comp_EventTriggerListener_PointerEventDelegate));
        dict.Add(typeof(EventTriggerListener.BaseEventDelegate), new DelegateFactory.DelegateCreate(factory.Game_Comp_EventTriggerListener_BaseEventDelegate));
        dict.Add(typeof(EventTriggerListener.AxisEventDelegate), new DelegateFactory.DelegateCreate(factory.Game_Comp_EventTriggerListener_AxisEventDelegate));
        dict.Add(typeof(EvtCallbackReturn), new DelegateFactory.DelegateCreate(factory.UnityBase_Event_EvtCallbackReturn));
        dict.Add(typeof(System.Predicate<EvtData>), new DelegateFactory.DelegateCreate(factory.System_Predicate_UnityBase_Event_EvtData));
        dict.Add(typeof(System.Action<EvtData>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityBase_Event_EvtData));
        dict.Add(typeof(System.Comparison<EvtData>), new DelegateFactory.DelegateCreate(factory.System_Comparison_UnityBase_Event_EvtData));
        dict.Add(typeof(System.Action<string, string>), new DelegateFactory.DelegateCreate(factory.System_Action_string_string));
        dict.Add(typeof(OnTimerEvent), new DelegateFactory.DelegateCreate(factory.UnityBase_Timer_OnTimerEvent));
        dict.Add(typeof(System.Func<SceneObject, bool>), new DelegateFactory.DelegateCreate(factory.System_Func_SceneBase_SceneObjects_SceneObject_bool));
        LuaInterface.DelegateTraits<System.Action>.Init(dict[typeof(System.Action)]);
#if !NO_UPDATEBONEDELEGATE
        LuaInterface.DelegateTraits<Spine.Unity.UpdateBonesDelegate>.Init(dict[typeof(Spine.Unity.UpdateBonesDelegate)]);
#endif
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction>.Init(dict[typeof(UnityEngine.Events.UnityAction)]);
        LuaInterface.DelegateTraits<System.Predicate<int>>.Init(dict[typeof(System.Predicate<int>)]);
#if !NO_UPDATEBONEDELEGATE
        LuaInterface.DelegateTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Init(dict[typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate)]);
        LuaInterface.DelegateTraits<Spine.Unity.MeshGeneratorDelegate>.Init(dict[typeof(Spine.Unity.MeshGeneratorDelegate)]);
        LuaInterface.DelegateTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Init(dict[typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate)]);
#endif
        LuaInterface.DelegateTraits<System.Action<int>>.Init(dict[typeof(System.Action<int>)]);
#if !NO_UPDATEBONEDELEGATE
        LuaInterface.DelegateTraits<System.Func<string,bool>>.Init(dict[typeof(System.Func<string,bool>)]);
        LuaInterface.DelegateTraits<Spine.AnimationState.TrackEntryDelegate>.Init(dict[typeof(Spine.AnimationState.TrackEntryDelegate)]);
        LuaInterface.DelegateTraits<Spine.AnimationState.TrackEntryEventDelegate>.Init(dict[typeof(Spine.AnimationState.TrackEntryEventDelegate)]);
#endif
        LuaInterface.DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(dict[typeof(UnityEngine.Canvas.WillRenderCanvases)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<bool>>.Init(dict[typeof(UnityEngine.Events.UnityAction<bool>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<string>>.Init(dict[typeof(UnityEngine.Events.UnityAction<string>)]);
#if !NO_UPDATEBONEDELEGATE
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<Vector2>>.Init(dict[typeof(UnityEngine.Events.UnityAction<Vector2>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<float, float>>.Init(dict[typeof(UnityEngine.Events.UnityAction<float, float>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<int, string>>.Init(dict[typeof(UnityEngine.Events.UnityAction<int, string>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<float, float, bool, bool>>.Init(dict[typeof(UnityEngine.Events.UnityAction<float, float, bool, bool>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<int, int, string, string>>.Init(dict[typeof(UnityEngine.Events.UnityAction<int, int, string, string>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<int, string, string, string>>.Init(dict[typeof(UnityEngine.Events.UnityAction<int, string, string, string>)]);
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<string, string, Vector2>>.Init(dict[typeof(UnityEngine.Events.UnityAction<string, string, Vector2>)]);
        LuaInterface.DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(dict[typeof(UnityEngine.UI.InputField.OnValidateInput)]);
#endif
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<float>>.Init(dict[typeof(UnityEngine.Events.UnityAction<float>)]);
        LuaInterface.DelegateTraits<System.Comparison<int>>.Init(dict[typeof(System.Comparison<int>)]);
        LuaInterface.DelegateTraits<System.Func<int, int>>.Init(dict[typeof(System.Func<int, int>)]);
        LuaInterface.DelegateTraits<System.Func<UnityEngine.LogType, System.Object, System.Boolean>>.Init(dict[typeof(System.Func<UnityEngine.LogType, System.Object, System.Boolean>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<float>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<float>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<float>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<double>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<double>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<double>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<double>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<int>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<int>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<int>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<int>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<uint>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<uint>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<uint>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<uint>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<long>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<long>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<long>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<long>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<ulong>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<ulong>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<string>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<string>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<string>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<string>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(dict[typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>)]);
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(dict[typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>)]);
        LuaInterface.DelegateTraits<DG.Tweening.TweenCallback>.Init(dict[typeof(DG.Tweening.TweenCallback)]);
        LuaInterface.DelegateTraits<DG.Tweening.TweenCallback<int>>.Init(dict[typeof(DG.Tweening.TweenCallback<int>)]);
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(dict[typeof(UnityEngine.Video.VideoPlayer.EventHandler)]);
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(dict[typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler)]);
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(dict[typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler)]);
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(dict[typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler)]);
        LuaInterface.DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(dict[typeof(UnityEngine.RectTransform.ReapplyDrivenProperties)]);
        LuaInterface.DelegateTraits<UnityEngine.Camera.CameraCallback>.Init(dict[typeof(UnityEngine.Camera.CameraCallback)]);
        LuaInterface.DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(dict[typeof(UnityEngine.Application.AdvertisingIdentifierCallback)]);
        LuaInterface.DelegateTraits<UnityEngine.Application.LowMemoryCallback>.Init(dict[typeof(UnityEngine.Application.LowMemoryCallback)]);
        LuaInterface.DelegateTraits<UnityEngine.Application.LogCallback>.Init(dict[typeof(UnityEngine.Application.LogCallback)]);
        LuaInterface.DelegateTraits<System.Action<bool>>.Init(dict[typeof(System.Action<bool>)]);
        LuaInterface.DelegateTraits<System.Action<string>>.Init(dict[typeof(System.Action<string>)]);
        LuaInterface.DelegateTraits<System.Func<bool>>.Init(dict[typeof(System.Func<bool>)]);
        LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(dict[typeof(UnityEngine.AudioClip.PCMReaderCallback)]);
        LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(dict[typeof(UnityEngine.AudioClip.PCMSetPositionCallback)]);
        LuaInterface.DelegateTraits<System.Action<AsyncOperation>>.Init(dict[typeof(System.Action<AsyncOperation>)]);
        LuaInterface.DelegateTraits<EvtCallback>.Init(dict[typeof(EvtCallback)]);
        LuaInterface.DelegateTraits<OnBatchLoading>.Init(dict[typeof(OnBatchLoading)]);
        LuaInterface.DelegateTraits<OnResLoadEnd>.Init(dict[typeof(OnResLoadEnd)]);
        LuaInterface.DelegateTraits<OnResLoading>.Init(dict[typeof(OnResLoading)]);
        LuaInterface.DelegateTraits<System.Action<float>>.Init(dict[typeof(System.Action<float>)]);
        LuaInterface.DelegateTraits<MoveEndCallBack>.Init(dict[typeof(MoveEndCallBack)]);
        LuaInterface.DelegateTraits<System.Action<object>>.Init(dict[typeof(System.Action<object>)]);
        LuaInterface.DelegateTraits<Common.OnFPSChanged>.Init(dict[typeof(Common.OnFPSChanged)]);
        LuaInterface.DelegateTraits<System.Action<NotificationFramework.PendingNotification>>.Init(dict[typeof(System.Action<NotificationFramework.PendingNotification>)]);
        LuaInterface.DelegateTraits<NetC.OnConnect>.Init(dict[typeof(NetC.OnConnect)]);
        LuaInterface.DelegateTraits<NetC.OnDisconnect>.Init(dict[typeof(NetC.OnDisconnect)]);
        LuaInterface.DelegateTraits<NetC.HttpUtils.HttpTextCallback>.Init(dict[typeof(NetC.HttpUtils.HttpTextCallback)]);
        LuaInterface.DelegateTraits<NetC.HttpUtils.HttpBufferCallback>.Init(dict[typeof(NetC.HttpUtils.HttpBufferCallback)]);
        LuaInterface.DelegateTraits<System.Action<UnityEngine.U2D.SpriteAtlas>>.Init(dict[typeof(System.Action<UnityEngine.U2D.SpriteAtlas>)]);
        LuaInterface.DelegateTraits<System.Action<UnityEngine.Texture2D>>.Init(dict[typeof(System.Action<UnityEngine.Texture2D>)]);
        LuaInterface.DelegateTraits<TPCamera.CameraExtraMovementDelegate>.Init(dict[typeof(TPCamera.CameraExtraMovementDelegate)]);
        LuaInterface.DelegateTraits<EventTriggerListener.PointerEventDelegate>.Init(dict[typeof(EventTriggerListener.PointerEventDelegate)]);
        LuaInterface.DelegateTraits<EventTriggerListener.BaseEventDelegate>.Init(dict[typeof(EventTriggerListener.BaseEventDelegate)]);
        LuaInterface.DelegateTraits<EventTriggerListener.AxisEventDelegate>.Init(dict[typeof(EventTriggerListener.AxisEventDelegate)]);
        LuaInterface.DelegateTraits<EvtCallbackReturn>.Init(dict[typeof(EvtCallbackReturn)]);
        LuaInterface.DelegateTraits<System.Predicate<EvtData>>.Init(dict[typeof(System.Predicate<EvtData>)]);
        LuaInterface.DelegateTraits<System.Action<EvtData>>.Init(dict[typeof(System.Action<EvtData>)]);
        LuaInterface.DelegateTraits<System.Comparison<EvtData>>.Init(dict[typeof(System.Comparison<EvtData>)]);
        LuaInterface.DelegateTraits<System.Action<string, string>>.Init(dict[typeof(System.Action<string, string>)]);
        LuaInterface.DelegateTraits<OnTimerEvent>.Init(dict[typeof(OnTimerEvent)]);
        LuaInterface.DelegateTraits<System.Func<SceneObject, bool>>.Init(dict[typeof(System.Func<SceneObject, bool>)]);
        LuaInterface.TypeTraits<System.Action>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action));

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.TypeTraits<Spine.Unity.UpdateBonesDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_Unity_UpdateBonesDelegate));
#endif

        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction));
        LuaInterface.TypeTraits<System.Predicate<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Predicate_int));

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.TypeTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_Unity_SkeletonRenderer_InstructionDelegate));
        LuaInterface.TypeTraits<Spine.Unity.MeshGeneratorDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_Unity_MeshGeneratorDelegate));
        LuaInterface.TypeTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate));
#endif

        LuaInterface.TypeTraits<System.Action<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_int));

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.TypeTraits<System.Func<string,bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Func_string_bool));
        LuaInterface.TypeTraits<Spine.AnimationState.TrackEntryDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_AnimationState_TrackEntryDelegate));
        LuaInterface.TypeTraits<Spine.AnimationState.TrackEntryEventDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Spine_AnimationState_TrackEntryEventDelegate));
#endif

        LuaInterface.TypeTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Canvas_WillRenderCanvases));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_bool));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_string));

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<Vector2>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_Vector2));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<float, float>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_float_float));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<int, string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_int_string));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<float, float, bool, bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_float_float_bool_bool));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<int, int, string, string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_int_int_string_string));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<int, string, string, string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_int_string_string_string));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<string, string, Vector2>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2));
        LuaInterface.TypeTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_UI_InputField_OnValidateInput));
#endif

        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<float>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_float));
        LuaInterface.TypeTraits<System.Comparison<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Comparison_int));
        LuaInterface.TypeTraits<System.Func<int, int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Func_int_int));
        LuaInterface.TypeTraits<System.Func<UnityEngine.LogType, System.Object, System.Boolean>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Func_UnityEngine_LogType_object_bool));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<float>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_float));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<float>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_float));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<double>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_double));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<double>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_double));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_int));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_int));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<uint>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_uint));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<uint>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_uint));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<long>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_long));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<long>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_long));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_ulong));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_ulong));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_string));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_string));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Color));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Color));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        LuaInterface.TypeTraits<DG.Tweening.TweenCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_TweenCallback));
        LuaInterface.TypeTraits<DG.Tweening.TweenCallback<int>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_DG_Tweening_TweenCallback_int));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_EventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_TimeEventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        LuaInterface.TypeTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_RectTransform_ReapplyDrivenProperties));
        LuaInterface.TypeTraits<UnityEngine.Camera.CameraCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Camera_CameraCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.LowMemoryCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Application_LowMemoryCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.LogCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_Application_LogCallback));
        LuaInterface.TypeTraits<System.Action<bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_bool));
        LuaInterface.TypeTraits<System.Action<string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_string));
        LuaInterface.TypeTraits<System.Func<bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Func_bool));
        LuaInterface.TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_AudioClip_PCMReaderCallback));
        LuaInterface.TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback));
        LuaInterface.TypeTraits<System.Action<AsyncOperation>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_AsyncOperation));
        LuaInterface.TypeTraits<EvtCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Event_EvtCallback));
        LuaInterface.TypeTraits<OnBatchLoading>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Res_OnBatchLoading));
        LuaInterface.TypeTraits<OnResLoadEnd>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Res_OnResLoadEnd));
        LuaInterface.TypeTraits<OnResLoading>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Res_OnResLoading));
        LuaInterface.TypeTraits<System.Action<float>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_float));
        LuaInterface.TypeTraits<MoveEndCallBack>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Game_Comp_MoveEndCallBack));
        LuaInterface.TypeTraits<System.Action<object>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_object));
        LuaInterface.TypeTraits<Common.OnFPSChanged>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Common_OnFPSChanged));
        LuaInterface.TypeTraits<System.Action<NotificationFramework.PendingNotification>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_NotificationFramework_PendingNotification));
        LuaInterface.TypeTraits<NetC.OnConnect>.Init(new System.Func<IntPtr, int, bool>(factory.Check_NetC_OnConnect));
        LuaInterface.TypeTraits<NetC.OnDisconnect>.Init(new System.Func<IntPtr, int, bool>(factory.Check_NetC_OnDisconnect));
        LuaInterface.TypeTraits<NetC.HttpUtils.HttpTextCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_NetC_HttpUtils_HttpTextCallback));
        LuaInterface.TypeTraits<NetC.HttpUtils.HttpBufferCallback>.Init(new System.Func<IntPtr, int, bool>(factory.Check_NetC_HttpUtils_HttpBufferCallback));
        LuaInterface.TypeTraits<System.Action<UnityEngine.U2D.SpriteAtlas>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_U2D_SpriteAtlas));
        LuaInterface.TypeTraits<System.Action<UnityEngine.Texture2D>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_Texture2D));
        LuaInterface.TypeTraits<TPCamera.CameraExtraMovementDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_TPCamera_CameraExtraMovementDelegate));
        LuaInterface.TypeTraits<EventTriggerListener.PointerEventDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Game_Comp_EventTriggerListener_PointerEventDelegate));
        LuaInterface.TypeTraits<EventTriggerListener.BaseEventDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Game_Comp_EventTriggerListener_BaseEventDelegate));
        LuaInterface.TypeTraits<EventTriggerListener.AxisEventDelegate>.Init(new System.Func<IntPtr, int, bool>(factory.Check_Game_Comp_EventTriggerListener_AxisEventDelegate));
        LuaInterface.TypeTraits<EvtCallbackReturn>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Event_EvtCallbackReturn));
        LuaInterface.TypeTraits<System.Predicate<EvtData>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Predicate_UnityBase_Event_EvtData));
        LuaInterface.TypeTraits<System.Action<EvtData>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_UnityBase_Event_EvtData));
        LuaInterface.TypeTraits<System.Comparison<EvtData>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Comparison_UnityBase_Event_EvtData));
        LuaInterface.TypeTraits<System.Action<string, string>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Action_string_string));
        LuaInterface.TypeTraits<OnTimerEvent>.Init(new System.Func<IntPtr, int, bool>(factory.Check_UnityBase_Timer_OnTimerEvent));
        LuaInterface.TypeTraits<System.Func<SceneObject, bool>>.Init(new System.Func<IntPtr, int, bool>(factory.Check_System_Func_SceneBase_SceneObjects_SceneObject_bool));
        LuaInterface.StackTraits<System.Action>.Push = factory.Push_System_Action;

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.StackTraits<Spine.Unity.UpdateBonesDelegate>.Push = factory.Push_Spine_Unity_UpdateBonesDelegate;
#endif

        LuaInterface.StackTraits<UnityEngine.Events.UnityAction>.Push = factory.Push_UnityEngine_Events_UnityAction;
        LuaInterface.StackTraits<System.Predicate<int>>.Push = factory.Push_System_Predicate_int;

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.StackTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Push = factory.Push_Spine_Unity_SkeletonRenderer_InstructionDelegate;
        LuaInterface.StackTraits<Spine.Unity.MeshGeneratorDelegate>.Push = factory.Push_Spine_Unity_MeshGeneratorDelegate;
        LuaInterface.StackTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Push = factory.Push_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate;
#endif

        LuaInterface.StackTraits<System.Action<int>>.Push = factory.Push_System_Action_int;

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.StackTraits<System.Func<string,bool>>.Push = factory.Push_System_Func_string_bool;
        LuaInterface.StackTraits<Spine.AnimationState.TrackEntryDelegate>.Push = factory.Push_Spine_AnimationState_TrackEntryDelegate;
        LuaInterface.StackTraits<Spine.AnimationState.TrackEntryEventDelegate>.Push = factory.Push_Spine_AnimationState_TrackEntryEventDelegate;
#endif

        LuaInterface.StackTraits<UnityEngine.Canvas.WillRenderCanvases>.Push = factory.Push_UnityEngine_Canvas_WillRenderCanvases;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<bool>>.Push = factory.Push_UnityEngine_Events_UnityAction_bool;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<string>>.Push = factory.Push_UnityEngine_Events_UnityAction_string;

#if !NO_UPDATEBONEDELEGATE
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<Vector2>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_Vector2;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<float, float>>.Push = factory.Push_UnityEngine_Events_UnityAction_float_float;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<int, string>>.Push = factory.Push_UnityEngine_Events_UnityAction_int_string;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<float, float, bool, bool>>.Push = factory.Push_UnityEngine_Events_UnityAction_float_float_bool_bool;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<int, int, string, string>>.Push = factory.Push_UnityEngine_Events_UnityAction_int_int_string_string;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<int, string, string, string>>.Push = factory.Push_UnityEngine_Events_UnityAction_int_string_string_string;
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<string, string, Vector2>>.Push = factory.Push_UnityEngine_Events_UnityAction_string_string_UnityEngine_Vector2;
        LuaInterface.StackTraits<UnityEngine.UI.InputField.OnValidateInput>.Push = factory.Push_UnityEngine_UI_InputField_OnValidateInput;
#endif

        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<float>>.Push = factory.Push_UnityEngine_Events_UnityAction_float;
        LuaInterface.StackTraits<System.Comparison<int>>.Push = factory.Push_System_Comparison_int;
        LuaInterface.StackTraits<System.Func<int, int>>.Push = factory.Push_System_Func_int_int;
        LuaInterface.StackTraits<System.Func<UnityEngine.LogType, System.Object, System.Boolean>>.Push = factory.Push_System_Func_UnityEngine_LogType_object_bool;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<float>>.Push = factory.Push_DG_Tweening_Core_DOGetter_float;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<float>>.Push = factory.Push_DG_Tweening_Core_DOSetter_float;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<double>>.Push = factory.Push_DG_Tweening_Core_DOGetter_double;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<double>>.Push = factory.Push_DG_Tweening_Core_DOSetter_double;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<int>>.Push = factory.Push_DG_Tweening_Core_DOGetter_int;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<int>>.Push = factory.Push_DG_Tweening_Core_DOSetter_int;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<uint>>.Push = factory.Push_DG_Tweening_Core_DOGetter_uint;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<uint>>.Push = factory.Push_DG_Tweening_Core_DOSetter_uint;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<long>>.Push = factory.Push_DG_Tweening_Core_DOGetter_long;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<long>>.Push = factory.Push_DG_Tweening_Core_DOSetter_long;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<ulong>>.Push = factory.Push_DG_Tweening_Core_DOGetter_ulong;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<ulong>>.Push = factory.Push_DG_Tweening_Core_DOSetter_ulong;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<string>>.Push = factory.Push_DG_Tweening_Core_DOGetter_string;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<string>>.Push = factory.Push_DG_Tweening_Core_DOSetter_string;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Color;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Color;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect;
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset;
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset;
        LuaInterface.StackTraits<DG.Tweening.TweenCallback>.Push = factory.Push_DG_Tweening_TweenCallback;
        LuaInterface.StackTraits<DG.Tweening.TweenCallback<int>>.Push = factory.Push_DG_Tweening_TweenCallback_int;
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_EventHandler;
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler;
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_TimeEventHandler;
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler;
        LuaInterface.StackTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Push = factory.Push_UnityEngine_RectTransform_ReapplyDrivenProperties;
        LuaInterface.StackTraits<UnityEngine.Camera.CameraCallback>.Push = factory.Push_UnityEngine_Camera_CameraCallback;
        LuaInterface.StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback;
        LuaInterface.StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = factory.Push_UnityEngine_Application_LowMemoryCallback;
        LuaInterface.StackTraits<UnityEngine.Application.LogCallback>.Push = factory.Push_UnityEngine_Application_LogCallback;
        LuaInterface.StackTraits<System.Action<bool>>.Push = factory.Push_System_Action_bool;
        LuaInterface.StackTraits<System.Action<string>>.Push = factory.Push_System_Action_string;
        LuaInterface.StackTraits<System.Func<bool>>.Push = factory.Push_System_Func_bool;
        LuaInterface.StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMReaderCallback;
        LuaInterface.StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback;
        LuaInterface.StackTraits<System.Action<AsyncOperation>>.Push = factory.Push_System_Action_UnityEngine_AsyncOperation;
        LuaInterface.StackTraits<EvtCallback>.Push = factory.Push_UnityBase_Event_EvtCallback;
        LuaInterface.StackTraits<OnBatchLoading>.Push = factory.Push_UnityBase_Res_OnBatchLoading;
        LuaInterface.StackTraits<OnResLoadEnd>.Push = factory.Push_UnityBase_Res_OnResLoadEnd;
        LuaInterface.StackTraits<OnResLoading>.Push = factory.Push_UnityBase_Res_OnResLoading;
        LuaInterface.StackTraits<System.Action<float>>.Push = factory.Push_System_Action_float;
        LuaInterface.StackTraits<MoveEndCallBack>.Push = factory.Push_Game_Comp_MoveEndCallBack;
        LuaInterface.StackTraits<System.Action<object>>.Push = factory.Push_System_Action_object;
        LuaInterface.StackTraits<Common.OnFPSChanged>.Push = factory.Push_Common_OnFPSChanged;
        LuaInterface.StackTraits<System.Action<NotificationFramework.PendingNotification>>.Push = factory.Push_System_Action_NotificationFramework_PendingNotification;
        LuaInterface.StackTraits<NetC.OnConnect>.Push = factory.Push_NetC_OnConnect;
        LuaInterface.StackTraits<NetC.OnDisconnect>.Push = factory.Push_NetC_OnDisconnect;
        LuaInterface.StackTraits<NetC.HttpUtils.HttpTextCallback>.Push = factory.Push_NetC_HttpUtils_HttpTextCallback;
        LuaInterface.StackTraits<NetC.HttpUtils.HttpBufferCallback>.Push = factory.Push_NetC_HttpUtils_HttpBufferCallback;
        LuaInterface.StackTraits<System.Action<UnityEngine.U2D.SpriteAtlas>>.Push = factory.Push_System_Action_UnityEngine_U2D_SpriteAtlas;
        LuaInterface.StackTraits<System.Action<UnityEngine.Texture2D>>.Push = factory.Push_System_Action_UnityEngine_Texture2D;
        LuaInterface.StackTraits<TPCamera.CameraExtraMovementDelegate>.Push = factory.Push_TPCamera_CameraExtraMovementDelegate;
        LuaInterface.StackTraits<EventTriggerListener.PointerEventDelegate>.Push = factory.Push_Game_Comp_EventTriggerListener_PointerEventDelegate;
        LuaInterface.StackTraits<EventTriggerListener.BaseEventDelegate>.Push = factory.Push_Game_Comp_EventTriggerListener_BaseEventDelegate;
        LuaInterface.StackTraits<EventTriggerListener.AxisEventDelegate>.Push = factory.Push_Game_Comp_EventTriggerListener_AxisEventDelegate;
        LuaInterface.StackTraits<EvtCallbackReturn>.Push = factory.Push_UnityBase_Event_EvtCallbackReturn;
        LuaInterface.StackTraits<System.Predicate<EvtData>>.Push = factory.Push_System_Predicate_UnityBase_Event_EvtData;
        LuaInterface.StackTraits<System.Action<EvtData>>.Push = factory.Push_System_Action_UnityBase_Event_EvtData;
        LuaInterface.StackTraits<System.Comparison<EvtData>>.Push = factory.Push_System_Comparison_UnityBase_Event_EvtData;
        LuaInterface.StackTraits<System.Action<string, string>>.Push = factory.Push_System_Action_string_string;
        LuaInterface.StackTraits<OnTimerEvent>.Push = factory.Push_UnityBase_Timer_OnTimerEvent;
        LuaInterface.StackTraits<System.Func<SceneObject, bool>>.Push = factory.Push_System_Func_SceneBase_SceneObjects_SceneObject_bool;
    }
}
