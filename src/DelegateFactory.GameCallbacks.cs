/*
 * Turns Lua functions into typed C# delegates for network, HTTP, texture, camera, UI pointer,
 * event, timer, scene-object and skeleton callbacks, and gives the Lua bridge a type test and a
 * push for each of those delegate types. Each delegate type gets the same trio: a public factory
 * taking a LuaFunction, an optional LuaTable and a flag; a private Check_ method that asks
 * TypeChecker whether a Lua stack slot fits the type; and a private Push_ method that passes a
 * delegate to ToLua.Push. The factory wraps the function in a per-type _Event object and returns a
 * delegate bound to that object's Call or CallWithSelf. A null function yields a no-op delegate
 * instead, so no factory here ever returns null.
 */
using System;
using LuaInterface;
using Object = UnityEngine.Object;

public partial class DelegateFactory {
	/// <summary>
	/// Builds an OnConnect delegate from a Lua function. When flag is true, the Lua table self goes
	/// into the wrapper together with the function; when flag is false, self is ignored. Every
	/// factory below keeps this shape and differs only in the delegate and wrapper types.
	/// </summary>
	public NetC.OnConnect NetC_OnConnect(LuaFunction func, LuaTable self, bool flag)
	{
		// A missing function gives a do-nothing delegate with OnConnect's single argument, and no
		// wrapper is created. self and flag are not read on this path, so a table passed with a
		// null function is dropped.
		if (func == null)
		{
			return (param0) => {};
		}

		// Plain-function path: the wrapper is constructed from func alone, so any self passed with
		// flag false never reaches it.
		if (flag == false)
		{
			NetC_OnConnect_Event target = new NetC_OnConnect_Event(func);
			// Binding the wrapper's instance method makes the wrapper the delegate's target. The
			// wrapper, and the Lua function it holds, therefore stay reachable for as long as the
			// delegate is held.
			NetC.OnConnect result = target.Call;
			// Stores the MethodInfo of the bound method (Call here) on the wrapper. The wrapper
			// then carries a record of which of its two entry points this delegate uses.
			target.method = result.Method;
			return result;
		}
		else
		{
			// Method-style path: the wrapper keeps self as well, and CallWithSelf is bound instead
			// of Call.
			NetC_OnConnect_Event target = new NetC_OnConnect_Event(func, self);
			NetC.OnConnect result = target.CallWithSelf;
			// The MethodInfo recorded here is CallWithSelf, so two wrappers of the same type can
			// carry different method values depending on flag.
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Returns whether the Lua value at stack index pos in state L can be taken as an OnConnect
    /// delegate. As in the Lua C API, a negative pos counts down from the top of the stack.
    /// </summary>
    private bool Check_NetC_OnConnect(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(NetC.OnConnect), L, pos);
	}

    /// <summary>
    /// Outbound half of the pair: ToLua.Push places the delegate on L's stack, while the Check_
    /// method above is the inbound test for the same type.
    /// </summary>
    private void Push_NetC_OnConnect(IntPtr L, NetC.OnConnect o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Same wrapping for OnDisconnect, whose single argument is named cause.
	/// </summary>
	public NetC.OnDisconnect NetC_OnDisconnect(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With a null function, the disconnect delegate ignores cause and returns at once.
			return (cause) => {};
		}

		if (flag == false)
		{
			NetC_OnDisconnect_Event target = new NetC_OnDisconnect_Event(func);
			NetC.OnDisconnect result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			NetC_OnDisconnect_Event target = new NetC_OnDisconnect_Event(func, self);
			NetC.OnDisconnect result = target.CallWithSelf;
			// Records CallWithSelf for the self-carrying wrapper, mirroring the flag-false branch.
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Inbound test for the OnDisconnect type only; a delegate of the OnConnect type does not match
    /// this typeof.
    /// </summary>
    private bool Check_NetC_OnDisconnect(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(NetC.OnDisconnect), L, pos);
	}

    private void Push_NetC_OnDisconnect(IntPtr L, NetC.OnDisconnect o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// HTTP text callback: the delegate takes three arguments (success, timeout, resp), and the
	/// factory wraps it exactly like the connect callbacks.
	/// </summary>
	public NetC.HttpUtils.HttpTextCallback NetC_HttpUtils_HttpTextCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function, a response handed to this delegate is discarded, whatever success
			// and timeout say.
			return (success, timeout, resp) => {};
		}

		if (flag == false)
		{
			NetC_HttpUtils_HttpTextCallback_Event target = new NetC_HttpUtils_HttpTextCallback_Event(func);
			NetC.HttpUtils.HttpTextCallback result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			// self is kept in the wrapper only on this branch; CallWithSelf is the bound method.
			NetC_HttpUtils_HttpTextCallback_Event target = new NetC_HttpUtils_HttpTextCallback_Event(func, self);
			NetC.HttpUtils.HttpTextCallback result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Tests a Lua stack slot against the text-callback delegate type.
    /// </summary>
    private bool Check_NetC_HttpUtils_HttpTextCallback(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(NetC.HttpUtils.HttpTextCallback), L, pos);
	}

    private void Push_NetC_HttpUtils_HttpTextCallback(IntPtr L, NetC.HttpUtils.HttpTextCallback o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Buffer counterpart of the text callback. Its arguments have the same names but a separate
	/// delegate type, so it needs its own wrapper type, check and push.
	/// </summary>
	public NetC.HttpUtils.HttpBufferCallback NetC_HttpUtils_HttpBufferCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The no-op drops the buffer response, just as the text version drops its text.
			return (success, timeout, resp) => {};
		}

		if (flag == false)
		{
			NetC_HttpUtils_HttpBufferCallback_Event target = new NetC_HttpUtils_HttpBufferCallback_Event(func);
			NetC.HttpUtils.HttpBufferCallback result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			NetC_HttpUtils_HttpBufferCallback_Event target = new NetC_HttpUtils_HttpBufferCallback_Event(func, self);
			NetC.HttpUtils.HttpBufferCallback result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Checks against the buffer type, not the text type. The two are distinct delegate types, so a
    /// delegate of one does not pass as the other.
    /// </summary>
    private bool Check_NetC_HttpUtils_HttpBufferCallback(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(NetC.HttpUtils.HttpBufferCallback), L, pos);
	}

    private void Push_NetC_HttpUtils_HttpBufferCallback(IntPtr L, NetC.HttpUtils.HttpBufferCallback o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as an Action taking a SpriteAtlas.
	/// </summary>
	public System.Action<UnityEngine.U2D.SpriteAtlas> System_Action_UnityEngine_U2D_SpriteAtlas(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// A no-op for a null function; the atlas argument is ignored.
			return (param0) => {};
		}

		if (flag == false)
		{
			System_Action_UnityEngine_U2D_SpriteAtlas_Event target = new System_Action_UnityEngine_U2D_SpriteAtlas_Event(func);
			System.Action<UnityEngine.U2D.SpriteAtlas> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_UnityEngine_U2D_SpriteAtlas_Event target = new System_Action_UnityEngine_U2D_SpriteAtlas_Event(func, self);
			System.Action<UnityEngine.U2D.SpriteAtlas> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for Action of SpriteAtlas, distinct from the Texture2D action below.
    /// </summary>
    private bool Check_System_Action_UnityEngine_U2D_SpriteAtlas(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.U2D.SpriteAtlas>), L, pos);
	}

    private void Push_System_Action_UnityEngine_U2D_SpriteAtlas(IntPtr L, System.Action<UnityEngine.U2D.SpriteAtlas> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as an Action taking a Texture2D.
	/// </summary>
	public System.Action<UnityEngine.Texture2D> System_Action_UnityEngine_Texture2D(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			return (param0) => {};
		}

		if (flag == false)
		{
			System_Action_UnityEngine_Texture2D_Event target = new System_Action_UnityEngine_Texture2D_Event(func);
			System.Action<UnityEngine.Texture2D> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			// Self-carrying wrapper for the texture action, bound through CallWithSelf.
			System_Action_UnityEngine_Texture2D_Event target = new System_Action_UnityEngine_Texture2D_Event(func, self);
			System.Action<UnityEngine.Texture2D> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for Action of Texture2D.
    /// </summary>
    private bool Check_System_Action_UnityEngine_Texture2D(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Texture2D>), L, pos);
	}

    private void Push_System_Action_UnityEngine_Texture2D(IntPtr L, System.Action<UnityEngine.Texture2D> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as the camera's extra-movement delegate, which takes one argument.
	/// </summary>
	public TPCamera.CameraExtraMovementDelegate TPCamera_CameraExtraMovementDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function, the camera delegate does nothing with its one argument.
			return (param0) => {};
		}

		if (flag == false)
		{
			TPCamera_CameraExtraMovementDelegate_Event target = new TPCamera_CameraExtraMovementDelegate_Event(func);
			TPCamera.CameraExtraMovementDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			TPCamera_CameraExtraMovementDelegate_Event target = new TPCamera_CameraExtraMovementDelegate_Event(func, self);
			TPCamera.CameraExtraMovementDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the camera extra-movement delegate.
    /// </summary>
    private bool Check_TPCamera_CameraExtraMovementDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(TPCamera.CameraExtraMovementDelegate), L, pos);
	}

    private void Push_TPCamera_CameraExtraMovementDelegate(IntPtr L, TPCamera.CameraExtraMovementDelegate o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Pointer-event delegate of the event-trigger listener, which takes two arguments.
	/// </summary>
	public Game.Comp.EventTriggerListener.PointerEventDelegate Game_Comp_EventTriggerListener_PointerEventDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// A two-argument no-op matching the delegate's shape; both arguments are ignored.
			return (param0, param1) => {};
		}

		if (flag == false)
		{
			Game_Comp_EventTriggerListener_PointerEventDelegate_Event target = new Game_Comp_EventTriggerListener_PointerEventDelegate_Event(func);
			Game.Comp.EventTriggerListener.PointerEventDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			Game_Comp_EventTriggerListener_PointerEventDelegate_Event target = new Game_Comp_EventTriggerListener_PointerEventDelegate_Event(func, self);
			Game.Comp.EventTriggerListener.PointerEventDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the pointer-event delegate; the base and axis event delegates below have
    /// separate checks.
    /// </summary>
    private bool Check_Game_Comp_EventTriggerListener_PointerEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate), L, pos);
	}

    private void Push_Game_Comp_EventTriggerListener_PointerEventDelegate(IntPtr L, Game.Comp.EventTriggerListener.PointerEventDelegate o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Base-event delegate of the same listener, also taking two arguments, wrapped the same way.
	/// </summary>
	public Game.Comp.EventTriggerListener.BaseEventDelegate Game_Comp_EventTriggerListener_BaseEventDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			return (param0, param1) => {};
		}

		if (flag == false)
		{
			Game_Comp_EventTriggerListener_BaseEventDelegate_Event target = new Game_Comp_EventTriggerListener_BaseEventDelegate_Event(func);
			Game.Comp.EventTriggerListener.BaseEventDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			Game_Comp_EventTriggerListener_BaseEventDelegate_Event target = new Game_Comp_EventTriggerListener_BaseEventDelegate_Event(func, self);
			Game.Comp.EventTriggerListener.BaseEventDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the base-event delegate.
    /// </summary>
    private bool Check_Game_Comp_EventTriggerListener_BaseEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate), L, pos);
	}

    private void Push_Game_Comp_EventTriggerListener_BaseEventDelegate(IntPtr L, Game.Comp.EventTriggerListener.BaseEventDelegate o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Axis-event delegate of the listener, taking two arguments.
	/// </summary>
	public Game.Comp.EventTriggerListener.AxisEventDelegate Game_Comp_EventTriggerListener_AxisEventDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			return (param0, param1) => {};
		}

		if (flag == false)
		{
			Game_Comp_EventTriggerListener_AxisEventDelegate_Event target = new Game_Comp_EventTriggerListener_AxisEventDelegate_Event(func);
			Game.Comp.EventTriggerListener.AxisEventDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			Game_Comp_EventTriggerListener_AxisEventDelegate_Event target = new Game_Comp_EventTriggerListener_AxisEventDelegate_Event(func, self);
			Game.Comp.EventTriggerListener.AxisEventDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the axis-event delegate.
    /// </summary>
    private bool Check_Game_Comp_EventTriggerListener_AxisEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Game.Comp.EventTriggerListener.AxisEventDelegate), L, pos);
	}

    private void Push_Game_Comp_EventTriggerListener_AxisEventDelegate(IntPtr L, Game.Comp.EventTriggerListener.AxisEventDelegate o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Unlike the factories above, this delegate returns a value.
	/// </summary>
	public UnityBase.Event.EvtCallbackReturn UnityBase_Event_EvtCallbackReturn(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// For a null function, the delegate returns null for any pair of arguments, so a
			// caller reading its result gets null rather than a value from Lua.
			return (param0, param1) => {return null;};
		}

		if (flag == false)
		{
			UnityBase_Event_EvtCallbackReturn_Event target = new UnityBase_Event_EvtCallbackReturn_Event(func);
			// Here the bound Call must produce the delegate's return value as well as run the
			// function.
			UnityBase.Event.EvtCallbackReturn result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityBase_Event_EvtCallbackReturn_Event target = new UnityBase_Event_EvtCallbackReturn_Event(func, self);
			UnityBase.Event.EvtCallbackReturn result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    private bool Check_UnityBase_Event_EvtCallbackReturn(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityBase.Event.EvtCallbackReturn), L, pos);
	}

    private void Push_UnityBase_Event_EvtCallbackReturn(IntPtr L, UnityBase.Event.EvtCallbackReturn o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as a Predicate over EvtData.
	/// </summary>
	public System.Predicate<UnityBase.Event.EvtData> System_Predicate_UnityBase_Event_EvtData(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// For a null function, every test answers false. For example, List.FindAll with this
			// predicate on a list of 5 items returns an empty list, and List.Exists returns false.
			return (param0) => {return false;};
		}

		if (flag == false)
		{
			System_Predicate_UnityBase_Event_EvtData_Event target = new System_Predicate_UnityBase_Event_EvtData_Event(func);
			System.Predicate<UnityBase.Event.EvtData> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Predicate_UnityBase_Event_EvtData_Event target = new System_Predicate_UnityBase_Event_EvtData_Event(func, self);
			System.Predicate<UnityBase.Event.EvtData> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the Predicate of EvtData.
    /// </summary>
    private bool Check_System_Predicate_UnityBase_Event_EvtData(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<UnityBase.Event.EvtData>), L, pos);
	}

    private void Push_System_Predicate_UnityBase_Event_EvtData(IntPtr L, System.Predicate<UnityBase.Event.EvtData> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as an Action over EvtData, with no result.
	/// </summary>
	public System.Action<UnityBase.Event.EvtData> System_Action_UnityBase_Event_EvtData(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			return (param0) => {};
		}

		if (flag == false)
		{
			System_Action_UnityBase_Event_EvtData_Event target = new System_Action_UnityBase_Event_EvtData_Event(func);
			System.Action<UnityBase.Event.EvtData> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_UnityBase_Event_EvtData_Event target = new System_Action_UnityBase_Event_EvtData_Event(func, self);
			System.Action<UnityBase.Event.EvtData> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for Action of EvtData, which differs from the Predicate type above despite taking
    /// the same argument.
    /// </summary>
    private bool Check_System_Action_UnityBase_Event_EvtData(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityBase.Event.EvtData>), L, pos);
	}

    private void Push_System_Action_UnityBase_Event_EvtData(IntPtr L, System.Action<UnityBase.Event.EvtData> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as a Comparison of two EvtData values.
	/// </summary>
	public System.Comparison<UnityBase.Event.EvtData> System_Comparison_UnityBase_Event_EvtData(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// For a null function, every pair compares equal (0). List.Sort with this comparison
			// treats all items as equal, and since that sort is not stable, the order it leaves is
			// not guaranteed to be the input order.
			return (param0, param1) => {return 0;};
		}

		if (flag == false)
		{
			System_Comparison_UnityBase_Event_EvtData_Event target = new System_Comparison_UnityBase_Event_EvtData_Event(func);
			System.Comparison<UnityBase.Event.EvtData> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Comparison_UnityBase_Event_EvtData_Event target = new System_Comparison_UnityBase_Event_EvtData_Event(func, self);
			System.Comparison<UnityBase.Event.EvtData> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the Comparison of EvtData.
    /// </summary>
    private bool Check_System_Comparison_UnityBase_Event_EvtData(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<UnityBase.Event.EvtData>), L, pos);
	}

    private void Push_System_Comparison_UnityBase_Event_EvtData(IntPtr L, System.Comparison<UnityBase.Event.EvtData> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as an Action taking two strings.
	/// </summary>
	public System.Action<string, string> System_Action_string_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// A no-op for a null function; both strings are ignored.
			return (param0, param1) => {};
		}

		if (flag == false)
		{
			System_Action_string_string_Event target = new System_Action_string_string_Event(func);
			System.Action<string, string> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_string_string_Event target = new System_Action_string_string_Event(func, self);
			System.Action<string, string> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for Action of two strings.
    /// </summary>
    private bool Check_System_Action_string_string(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<string, string>), L, pos);
	}

    private void Push_System_Action_string_string(IntPtr L, System.Action<string, string> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as the timer's event delegate, which takes two arguments.
	/// </summary>
	public UnityBase.Timer.OnTimerEvent UnityBase_Timer_OnTimerEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function, the timer delegate does nothing when invoked.
			return (param0, param1) => {};
		}

		if (flag == false)
		{
			UnityBase_Timer_OnTimerEvent_Event target = new UnityBase_Timer_OnTimerEvent_Event(func);
			UnityBase.Timer.OnTimerEvent result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityBase_Timer_OnTimerEvent_Event target = new UnityBase_Timer_OnTimerEvent_Event(func, self);
			UnityBase.Timer.OnTimerEvent result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the timer event delegate.
    /// </summary>
    private bool Check_UnityBase_Timer_OnTimerEvent(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityBase.Timer.OnTimerEvent), L, pos);
	}

    private void Push_UnityBase_Timer_OnTimerEvent(IntPtr L, UnityBase.Timer.OnTimerEvent o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as a Func from SceneObject to bool.
	/// </summary>
	public System.Func<SceneBase.SceneObjects.SceneObject, bool> System_Func_SceneBase_SceneObjects_SceneObject_bool(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// For a null function, every scene object yields false. A LINQ Where filter using this
			// delegate therefore keeps no objects, and Any returns false.
			return (param0) => {return false;};
		}

		if (flag == false)
		{
			System_Func_SceneBase_SceneObjects_SceneObject_bool_Event target = new System_Func_SceneBase_SceneObjects_SceneObject_bool_Event(func);
			System.Func<SceneBase.SceneObjects.SceneObject, bool> result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Func_SceneBase_SceneObjects_SceneObject_bool_Event target = new System_Func_SceneBase_SceneObjects_SceneObject_bool_Event(func, self);
			System.Func<SceneBase.SceneObjects.SceneObject, bool> result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the Func of SceneObject to bool.
    /// </summary>
    private bool Check_System_Func_SceneBase_SceneObjects_SceneObject_bool(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Func<SceneBase.SceneObjects.SceneObject, bool>), L, pos);
	}

    private void Push_System_Func_SceneBase_SceneObjects_SceneObject_bool(IntPtr L, System.Func<SceneBase.SceneObjects.SceneObject, bool> o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as the bone-update delegate, which takes one argument.
	/// </summary>
	public Spine.Unity.UpdateBonesDelegate Spine_Unity_UpdateBonesDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function, the bone-update delegate ignores its argument and returns.
			return (param0) => {};
		}

		if (flag == false)
		{
			Spine_Unity_UpdateBonesDelegate_Event target = new Spine_Unity_UpdateBonesDelegate_Event(func);
			Spine.Unity.UpdateBonesDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			Spine_Unity_UpdateBonesDelegate_Event target = new Spine_Unity_UpdateBonesDelegate_Event(func, self);
			Spine.Unity.UpdateBonesDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the bone-update delegate.
    /// </summary>
    private bool Check_Spine_Unity_UpdateBonesDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Spine.Unity.UpdateBonesDelegate), L, pos);
	}

    private void Push_Spine_Unity_UpdateBonesDelegate(IntPtr L, Spine.Unity.UpdateBonesDelegate o)
    {
        ToLua.Push(L, o);
    }

	/// <summary>
	/// Wraps a Lua function as the skeleton renderer's instruction delegate, which takes one
	/// argument.
	/// </summary>
	public Spine.Unity.SkeletonRenderer.InstructionDelegate Spine_Unity_SkeletonRenderer_InstructionDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function, the instruction delegate ignores its argument and returns.
			return (param0) => {};
		}

		if (flag == false)
		{
			Spine_Unity_SkeletonRenderer_InstructionDelegate_Event target = new Spine_Unity_SkeletonRenderer_InstructionDelegate_Event(func);
			Spine.Unity.SkeletonRenderer.InstructionDelegate result = target.Call;
			target.method = result.Method;
			return result;
		}
		else
		{
			Spine_Unity_SkeletonRenderer_InstructionDelegate_Event target = new Spine_Unity_SkeletonRenderer_InstructionDelegate_Event(func, self);
			Spine.Unity.SkeletonRenderer.InstructionDelegate result = target.CallWithSelf;
			target.method = result.Method;
			return result;
		}
	}

    /// <summary>
    /// Type test for the skeleton renderer's instruction delegate.
    /// </summary>
    private bool Check_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), L, pos);
	}

    /// <summary>
    /// The last push in this part. Like the others, it forwards straight to ToLua.Push and adds no
    /// check of its own.
    /// </summary>
    private void Push_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.InstructionDelegate o)
    {
        ToLua.Push(L, o);
    }

}
