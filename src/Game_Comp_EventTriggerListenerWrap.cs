/// <summary>
/// Exposes Game.Comp.EventTriggerListener to Lua: Register builds the Lua class table, and each
/// registered static callback reads its arguments off the Lua stack, calls the C# member and
/// returns how many values it pushed back. The forwarding methods take the listener in slot 1 and
/// an event data object in slot 2. Each event field becomes a Lua variable whose getter yields a
/// typed EventObject and whose setter adds or removes a delegate. Three factory functions turn a
/// Lua function, optionally with a self table, into the listener's delegate types so they can be
/// attached to those events.
/// </summary>
public class Game_Comp_EventTriggerListenerWrap
{
    /// <summary>
    /// Populates the Lua class table for EventTriggerListener. All registrations sit between
    /// BeginClass and EndClass, which bracket the table they fill, so any new entry must also go
    /// inside that pair.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // EventTrigger is given as the base type, so names not registered below are looked up
        // through the base class's Lua bindings rather than failing outright.
        L.BeginClass(typeof(Game.Comp.EventTriggerListener), typeof(UnityEngine.EventSystems.EventTrigger), null);
        // Get is registered as a plain function, so Lua calls it as
        // EventTriggerListener.Get(gameObject) with exactly one argument.
        L.RegFunction("Get", new LuaInterface.LuaCSFunction(Get));
        // Each On* entry lets Lua invoke a listener handler directly. Colon syntax such as
        // listener:OnPointerEnter(data) passes the listener as argument 1, which is what the
        // two-argument check in each wrapper expects.
        L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(OnPointerEnter));
        L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(OnPointerExit));
        L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(OnPointerDown));
        L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(OnPointerUp));
        L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
        // The pointer-style entries from here through OnScroll all take PointerEventData. The
        // selection, submit and cancel entries that follow take BaseEventData, and OnMove takes
        // AxisEventData.
        L.RegFunction("OnInitializePotentialDrag", new LuaInterface.LuaCSFunction(OnInitializePotentialDrag));
        L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(OnBeginDrag));
        L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(OnDrag));
        L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(OnEndDrag));
        L.RegFunction("OnDrop", new LuaInterface.LuaCSFunction(OnDrop));
        L.RegFunction("OnScroll", new LuaInterface.LuaCSFunction(OnScroll));
        L.RegFunction("OnUpdateSelected", new LuaInterface.LuaCSFunction(OnUpdateSelected));
        L.RegFunction("OnSelect", new LuaInterface.LuaCSFunction(OnSelect));
        L.RegFunction("OnDeselect", new LuaInterface.LuaCSFunction(OnDeselect));
        L.RegFunction("OnMove", new LuaInterface.LuaCSFunction(OnMove));
        L.RegFunction("OnSubmit", new LuaInterface.LuaCSFunction(OnSubmit));
        L.RegFunction("OnCancel", new LuaInterface.LuaCSFunction(OnCancel));
        // Lua == between values of this class is routed to op_Equality, so the comparison uses
        // UnityEngine.Object equality rather than raw reference identity.
        L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
        // __tostring uses the shared ToLua.op_ToString helper instead of a wrapper written for
        // this class.
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // Each RegVar pairs a getter and a setter. Reading listener.onPointerEnter runs the
        // getter, and assigning to it runs the setter, which accepts only an EventObject that
        // carries an add or remove operation.
        L.RegVar("onPointerEnter", new LuaInterface.LuaCSFunction(get_onPointerEnter), new LuaInterface.LuaCSFunction(set_onPointerEnter));
        L.RegVar("onPointerExit", new LuaInterface.LuaCSFunction(get_onPointerExit), new LuaInterface.LuaCSFunction(set_onPointerExit));
        L.RegVar("onPointerDown", new LuaInterface.LuaCSFunction(get_onPointerDown), new LuaInterface.LuaCSFunction(set_onPointerDown));
        L.RegVar("onPointerUp", new LuaInterface.LuaCSFunction(get_onPointerUp), new LuaInterface.LuaCSFunction(set_onPointerUp));
        L.RegVar("onPointerClick", new LuaInterface.LuaCSFunction(get_onPointerClick), new LuaInterface.LuaCSFunction(set_onPointerClick));
        L.RegVar("onInitializePotentialDrag", new LuaInterface.LuaCSFunction(get_onInitializePotentialDrag), new LuaInterface.LuaCSFunction(set_onInitializePotentialDrag));
        L.RegVar("onBeginDrag", new LuaInterface.LuaCSFunction(get_onBeginDrag), new LuaInterface.LuaCSFunction(set_onBeginDrag));
        L.RegVar("onDrag", new LuaInterface.LuaCSFunction(get_onDrag), new LuaInterface.LuaCSFunction(set_onDrag));
        L.RegVar("onEndDrag", new LuaInterface.LuaCSFunction(get_onEndDrag), new LuaInterface.LuaCSFunction(set_onEndDrag));
        L.RegVar("onDrop", new LuaInterface.LuaCSFunction(get_onDrop), new LuaInterface.LuaCSFunction(set_onDrop));
        // onScroll is the last event here typed with PointerEventDelegate. onUpdateSelected,
        // onSelect, onDeselect, onSubmit and onCancel use BaseEventDelegate, and onMove uses
        // AxisEventDelegate.
        L.RegVar("onScroll", new LuaInterface.LuaCSFunction(get_onScroll), new LuaInterface.LuaCSFunction(set_onScroll));
        L.RegVar("onUpdateSelected", new LuaInterface.LuaCSFunction(get_onUpdateSelected), new LuaInterface.LuaCSFunction(set_onUpdateSelected));
        L.RegVar("onSelect", new LuaInterface.LuaCSFunction(get_onSelect), new LuaInterface.LuaCSFunction(set_onSelect));
        L.RegVar("onDeselect", new LuaInterface.LuaCSFunction(get_onDeselect), new LuaInterface.LuaCSFunction(set_onDeselect));
        L.RegVar("onMove", new LuaInterface.LuaCSFunction(get_onMove), new LuaInterface.LuaCSFunction(set_onMove));
        L.RegVar("onSubmit", new LuaInterface.LuaCSFunction(get_onSubmit), new LuaInterface.LuaCSFunction(set_onSubmit));
        L.RegVar("onCancel", new LuaInterface.LuaCSFunction(get_onCancel), new LuaInterface.LuaCSFunction(set_onCancel));
        // The delegate factories are registered under the delegate type names, so Lua builds a
        // handler with EventTriggerListener.PointerEventDelegate(fn) and the like. Keeping the
        // object built here and passing that same object to the remove operation lets C# -= find
        // it in the invocation list; removing a delegate that is not in the list leaves the event
        // unchanged.
        L.RegFunction("BaseEventDelegate", new LuaInterface.LuaCSFunction(Game_Comp_EventTriggerListener_BaseEventDelegate));
        L.RegFunction("AxisEventDelegate", new LuaInterface.LuaCSFunction(Game_Comp_EventTriggerListener_AxisEventDelegate));
        L.RegFunction("PointerEventDelegate", new LuaInterface.LuaCSFunction(Game_Comp_EventTriggerListener_PointerEventDelegate));
        // Closes the class table opened by BeginClass. Registrations made after this line would
        // not attach to EventTriggerListener.
        L.EndClass();
    }

    /// <summary>
    /// Lua entry for the static Get. It takes one GameObject and pushes whatever the C# Get returns
    /// as a single result. The MonoPInvokeCallback attribute marks each of these statics as
    /// callable from native Lua code under ahead-of-time compilation.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Get(System.IntPtr L)
    {
        try
        {
            // Exactly one argument is required. Calling it with colon syntax, as in
            // EventTriggerListener:Get(go), passes the class table too and makes the count 2,
            // which raises a Lua error.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Argument 1 is checked against GameObject. A value of another type raises a Lua
            // argument error before the C# Get runs.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            Game.Comp.EventTriggerListener o = Game.Comp.EventTriggerListener.Get(arg0);
            // The returned listener is pushed as userdata, and the return value 1 tells Lua that
            // one result is on the stack.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            // Any exception from the checks or from Get is turned into a Lua error, so the C#
            // exception does not unwind through the native Lua frames.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards a pointer-enter call from Lua to the listener's own OnPointerEnter. It pushes
    /// nothing, so the Lua call returns no values.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerEnter(System.IntPtr L)
    {
        try
        {
            // The count must be exactly 2, with the listener first and the event data second.
            // Calling it with a dot and no self, as in listener.OnPointerEnter(data), counts 1 and
            // raises an error.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // The generic CheckObject<T> validates slot 1 as an EventTriggerListener. The explicit
            // cast repeats the type the check already enforced.
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            // Slot 2 must hold a PointerEventData, which is the type the C# handler's signature
            // requires.
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            obj.OnPointerEnter(arg0);
            // Zero results are returned to Lua because the C# handler returns void.
            return 0;
        }
        catch (System.Exception e)
        {
            // A Lua error replaces any exception thrown by the checks or by the handler body.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards OnPointerExit in the same way. It uses the same two-argument layout and
    /// PointerEventData parameter, and returns no Lua values.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerExit(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // The call reaches the listener's C# method, so whatever that method does, such as
            // raising onPointerExit, happens synchronously inside this Lua call.
            obj.OnPointerExit(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnPointerDown. It takes the listener and a PointerEventData and pushes
    /// nothing back.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerDown(System.IntPtr L)
    {
        try
        {
            // A wrong argument count raises a Lua error through the catch block before either
            // object is converted.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            obj.OnPointerDown(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnPointerUp. It follows the same two-slot layout as the other pointer
    /// forwarders.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerUp(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // The handler runs with the event data object that Lua passed in.
            obj.OnPointerUp(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnPointerClick. It takes the listener and a PointerEventData and returns
    /// zero results.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerClick(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // Any exception thrown inside the listener's click handler is caught below and
            // surfaces in Lua as an error.
            obj.OnPointerClick(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnInitializePotentialDrag. It also takes PointerEventData as its second
    /// argument.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnInitializePotentialDrag(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // Forwards directly to the listener, and nothing is pushed back for Lua.
            obj.OnInitializePotentialDrag(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnBeginDrag. It has the same two-argument, zero-result contract as the other
    /// pointer forwarders.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnBeginDrag(System.IntPtr L)
    {
        try
        {
            // The argument-count check runs first, so a call with three arguments fails before any
            // type conversion happens.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            obj.OnBeginDrag(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnDrag. It takes the listener in slot 1 and a PointerEventData in slot 2.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnDrag(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // Forwards to the listener's OnDrag with the data object from slot 2.
            obj.OnDrag(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnEndDrag. It takes the listener and a PointerEventData and returns zero Lua
    /// values.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnEndDrag(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            obj.OnEndDrag(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnDrop. It takes PointerEventData like the other pointer and drag
    /// forwarders.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnDrop(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // The drop handler runs on the listener in slot 1, not on any other object referenced
            // inside the event data.
            obj.OnDrop(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnScroll. It is the last forwarder whose second argument is
    /// PointerEventData.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnScroll(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // Forwards the scroll event and returns no results to Lua.
            obj.OnScroll(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnUpdateSelected. Unlike the pointer forwarders, its second argument is
    /// checked against BaseEventData.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnUpdateSelected(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            // Slot 2 is validated as BaseEventData because that is the handler's parameter type.
            UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
            obj.OnUpdateSelected(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnSelect. It takes the listener and a BaseEventData and pushes nothing.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnSelect(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
            // Forwards to the listener's OnSelect with the checked data object.
            obj.OnSelect(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnDeselect. It uses the same BaseEventData parameter as OnSelect.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnDeselect(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
            // Nothing is pushed after the call, so the Lua caller receives no values.
            obj.OnDeselect(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnMove. It is the only forwarder whose second argument is AxisEventData.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnMove(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            // Slot 2 must be an AxisEventData; a plain BaseEventData in that slot fails this check
            // and raises a Lua error.
            UnityEngine.EventSystems.AxisEventData arg0 = (UnityEngine.EventSystems.AxisEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.AxisEventData>(L, 2);
            obj.OnMove(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnSubmit. It takes the listener and a BaseEventData.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnSubmit(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
            // Forwards the submit call and returns zero results.
            obj.OnSubmit(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Lua wrapper for OnCancel. It has the same BaseEventData layout as OnSubmit.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnCancel(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject<Game.Comp.EventTriggerListener>(L, 1);
            UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
            // Forwards the cancel call to the listener's handler.
            obj.OnCancel(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Backs the __eq metamethod. It pushes one boolean that states whether the two operands are
    /// equal as UnityEngine.Object values.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            // Exactly two operands are required, which matches how Lua invokes __eq.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject is used here instead of CheckObject, so no type check runs at this point. A
            // value that is not a UnityEngine.Object makes the cast throw, and the catch block
            // turns that into a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // This uses UnityEngine.Object's == overload, so a destroyed object compares equal to
            // null. If both slots convert to null, the result is true.
            bool o = arg0 == arg1;
            // The boolean is pushed as the single result, matching the return value 1.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Getter for onPointerEnter. Each read pushes a new EventObject that is tagged only with the
    /// PointerEventDelegate type. The listener in slot 1 is never read, so Lua cannot enumerate or
    /// invoke the current subscribers through this value.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onPointerEnter(System.IntPtr L)
    {
        // Without a try block, any exception raised while pushing would not be converted by this
        // method.
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onPointerExit. It returns a fresh EventObject typed with PointerEventDelegate for
    /// the setter to consume later.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onPointerExit(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onPointerDown. It carries only the delegate type and none of the listener's
    /// current handlers.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onPointerDown(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onPointerUp. Like the other getters, it ignores the object being indexed.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onPointerUp(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onPointerClick. It pushes a new EventObject of type PointerEventDelegate each
    /// time it is read.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onPointerClick(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onInitializePotentialDrag. It is typed with PointerEventDelegate, as are all the
    /// pointer and drag events.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onInitializePotentialDrag(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onBeginDrag. It returns one value, a fresh EventObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onBeginDrag(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onDrag. It uses the same pattern as the other pointer event getters.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onDrag(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onEndDrag. The EventObject it returns holds the PointerEventDelegate type for
    /// later add or remove operations.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onEndDrag(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onDrop. It pushes a new typed EventObject and reads nothing from the stack.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onDrop(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onScroll. It is the last getter that uses PointerEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onScroll(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.PointerEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onUpdateSelected. The EventObject is tagged with BaseEventDelegate, matching the
    /// event's declared type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onUpdateSelected(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onSelect. It returns a BaseEventDelegate-typed EventObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onSelect(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onDeselect. It is also typed with BaseEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onDeselect(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onMove. It is the only getter that tags the EventObject with AxisEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onMove(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.AxisEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onSubmit. It returns a fresh BaseEventDelegate-typed EventObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onSubmit(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Getter for onCancel. It uses the same BaseEventDelegate tagging as onSubmit.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_onCancel(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(Game.Comp.EventTriggerListener.BaseEventDelegate)));
        return 1;
    }

    /// <summary>
    /// Setter for onPointerEnter. The assigned value must be an EventObject whose op field says
    /// whether to add or remove the delegate held in its func field. Unlike the forwarders, there
    /// is no argument-count check.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onPointerEnter(System.IntPtr L)
    {
        try
        {
            // This overload of CheckObject takes a Type argument rather than a generic parameter,
            // but it still requires the listener in slot 1.
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            // Only userdata passes this test. Assigning a bare Lua function, as in
            // listener.onPointerEnter = fn, takes the else branch and raises the error whose
            // message describes the += / -= form. A userdata that is not an EventObject fails the
            // cast instead, and the catch block reports it.
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onPointerEnter' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Add combines op.func into the event. The cast to PointerEventDelegate throws if func
            // was built for another delegate type, for example an AxisEventDelegate, and that
            // exception becomes a Lua error.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerEnter += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                // Sub removes the matching delegate. If the delegate is not subscribed, the event
                // stays as it was.
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerEnter -= ev;
            }
            // If op is neither Add nor Sub, neither branch runs and the event is left untouched.
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onPointerExit. It accepts an EventObject only and adds or removes a
    /// PointerEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onPointerExit(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            // A value that is not userdata raises the event-usage error instead of replacing the
            // event.
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onPointerExit' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                // The += here appends the Lua-built delegate, so several Lua handlers can be
                // attached to the same event.
                obj.onPointerExit += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerExit -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onPointerDown. It follows the same add/remove dispatch on op.op as the other
    /// setters.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onPointerDown(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onPointerDown' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // An Add operation casts func to PointerEventDelegate and subscribes it. A Sub
            // operation removes the same delegate object.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerDown += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerDown -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onPointerUp. A plain assignment is rejected, and only the add and remove
    /// operations change the event.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onPointerUp(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onPointerUp' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // An EventOp value other than Add or Sub changes nothing and still returns 0.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerUp += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerUp -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onPointerClick. It subscribes or unsubscribes a PointerEventDelegate according to
    /// op.op.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onPointerClick(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onPointerClick' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Adding the same delegate twice puts two entries in the invocation list. Each Sub
            // then removes one of them.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerClick += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onPointerClick -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onInitializePotentialDrag. It accepts an EventObject only.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onInitializePotentialDrag(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onInitializePotentialDrag' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // The func field is cast to PointerEventDelegate in both branches, so a mismatched
            // delegate fails in either direction.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onInitializePotentialDrag += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onInitializePotentialDrag -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onBeginDrag. It adds or removes a PointerEventDelegate from the listener's event.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onBeginDrag(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onBeginDrag' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Add appends the delegate and Sub removes it. Both exit with 0 results.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onBeginDrag += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onBeginDrag -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onDrag. It has the same contract as the other pointer event setters.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onDrag(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onDrag' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Dispatches on op.op. The func field must be a PointerEventDelegate, or the cast
            // throws.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onDrag += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onDrag -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onEndDrag. Non-userdata values raise the usage error instead of replacing the
    /// event.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onEndDrag(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onEndDrag' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Subscribes or unsubscribes the delegate carried by the EventObject.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onEndDrag += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onEndDrag -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onDrop. It accepts an EventObject carrying a PointerEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onDrop(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onDrop' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // The same add/remove branching as the other setters; no value is pushed back to Lua.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onDrop += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onDrop -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onScroll. It is the last setter whose delegate type is PointerEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onScroll(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onScroll' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Casts func to PointerEventDelegate before combining or removing it.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onScroll += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.PointerEventDelegate ev = (Game.Comp.EventTriggerListener.PointerEventDelegate)op.func;
                obj.onScroll -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onUpdateSelected. Its delegate is cast to BaseEventDelegate, so a
    /// PointerEventDelegate built by the other factory fails the cast here.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onUpdateSelected(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onUpdateSelected' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Add subscribes the BaseEventDelegate, and Sub removes it from onUpdateSelected.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onUpdateSelected += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onUpdateSelected -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onSelect. It uses BaseEventDelegate, matching the event's type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onSelect(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onSelect' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Build the delegate with the BaseEventDelegate factory so that this cast succeeds.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onSelect += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onSelect -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onDeselect. It accepts only an EventObject carrying a BaseEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onDeselect(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onDeselect' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Adds or removes the handler. Any other op value leaves onDeselect unchanged.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onDeselect += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onDeselect -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onMove. It is the only setter that expects an AxisEventDelegate in op.func.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onMove(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onMove' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Casting to AxisEventDelegate means handlers for onMove must come from the
            // AxisEventDelegate factory.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.AxisEventDelegate ev = (Game.Comp.EventTriggerListener.AxisEventDelegate)op.func;
                obj.onMove += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.AxisEventDelegate ev = (Game.Comp.EventTriggerListener.AxisEventDelegate)op.func;
                obj.onMove -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onSubmit. It adds or removes a BaseEventDelegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onSubmit(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onSubmit' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Add appends the delegate to onSubmit, and Sub removes a matching one.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onSubmit += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onSubmit -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for onCancel. It uses the same BaseEventDelegate handling as onSubmit.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_onCancel(System.IntPtr L)
    {
        try
        {
            Game.Comp.EventTriggerListener obj = (Game.Comp.EventTriggerListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Game.Comp.EventTriggerListener));
            LuaInterface.EventObject op = null;
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            else
                return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Game.Comp.EventTriggerListener.onCancel' can only appear on the left hand side of += or -= when used outside of the type 'Game.Comp.EventTriggerListener'");
            // Dispatches on op.op. A cast failure or any other exception surfaces as a Lua error
            // through the catch block.
            if (op.op == LuaInterface.EventOp.Add)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onCancel += ev;
            }
            else if (op.op == LuaInterface.EventOp.Sub)
            {
                Game.Comp.EventTriggerListener.BaseEventDelegate ev = (Game.Comp.EventTriggerListener.BaseEventDelegate)op.func;
                obj.onCancel -= ev;
            }
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Builds a BaseEventDelegate from a Lua function and pushes it as one result. An optional
    /// table in slot 2 becomes the self bound to the delegate.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Game_Comp_EventTriggerListener_BaseEventDelegate(System.IntPtr L)
    {
        try
        {
            // The stack height picks the overload. For example, BaseEventDelegate(fn) gives 1, and
            // BaseEventDelegate(fn, tbl) gives 2.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // Slot 1 must be a Lua function. A call with no arguments fails here and raises a Lua
            // error.
            LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

            // Exactly one argument builds a delegate without self.
            if (count == 1)
            {
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.BaseEventDelegate>.Create(func);
                LuaInterface.ToLua.Push(L, obj1);
            }
            else
            {
                // With two or more arguments, slot 2 must be a table, and any arguments after it
                // are not read.
                LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.BaseEventDelegate>.Create(func, self);
                LuaInterface.ToLua.Push(L, obj1);
            }

            // Either branch pushes exactly one delegate, hence the single result.
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Builds an AxisEventDelegate from a Lua function and an optional self table. It is used to
    /// subscribe to onMove.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Game_Comp_EventTriggerListener_AxisEventDelegate(System.IntPtr L)
    {
        try
        {
            // A count of 1 means the function only; any larger count means the function plus a
            // self table.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // A missing or non-function first argument raises a Lua error before any delegate is
            // created.
            LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

            if (count == 1)
            {
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.AxisEventDelegate>.Create(func);
                LuaInterface.ToLua.Push(L, obj1);
            }
            else
            {
                // A value in slot 2 that is not a table, such as a number, fails this check and
                // raises an error.
                LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.AxisEventDelegate>.Create(func, self);
                LuaInterface.ToLua.Push(L, obj1);
            }

            // Returns the single pushed delegate to Lua.
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Builds a PointerEventDelegate, the type used by all eleven pointer and drag events. It takes
    /// a Lua function and an optional self table.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Game_Comp_EventTriggerListener_PointerEventDelegate(System.IntPtr L)
    {
        try
        {
            // The stack height decides whether self is bound. A call like PointerEventDelegate(fn)
            // takes the one-argument branch.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // The first argument is required to be a Lua function in both branches.
            LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

            if (count == 1)
            {
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.PointerEventDelegate>.Create(func);
                LuaInterface.ToLua.Push(L, obj1);
            }
            else
            {
                // Slot 2 is read only when present, and it must be a table.
                LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
                System.Delegate obj1 = LuaInterface.DelegateTraits<Game.Comp.EventTriggerListener.PointerEventDelegate>.Create(func, self);
                LuaInterface.ToLua.Push(L, obj1);
            }

            // One delegate is pushed in either branch. Keep that object if the same handler will
            // need to be removed later.
            return 1;
        }
        catch (System.Exception e)
        {
            // Any failed check is reported to Lua as an error in place of a delegate.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
