public partial class DelegateFactory
{
    /// <summary>
    /// Builds a TweenCallback&lt;int&gt; that forwards calls into a Lua function. The result takes
    /// one of three shapes: a delegate that does nothing, a wrapper that calls func alone, or a
    /// wrapper that calls func together with the self table. Every factory method below follows
    /// this same pattern for its own delegate type.
    /// </summary>
    public DG.Tweening.TweenCallback<int> DG_Tweening_TweenCallback_int(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // A null func never reaches a wrapper object. The caller still gets a non-null delegate,
        // so code that invokes the result without checking for null keeps working, and the int
        // argument is simply dropped.
        if (func == null)
        {
            return (int param0) =>
            {
            };
        }

        // When flag is false, the self table is ignored entirely, even if it is non-null. Only the
        // flag true branch passes self into the wrapper.
        if (flag == false)
        {
            // The wrapper object holds func and becomes the delegate's target, so it stays
            // reachable for as long as the returned delegate is referenced.
            DG_Tweening_TweenCallback_int_Event target = new DG_Tweening_TweenCallback_int_Event(func);
            // Binds the delegate to Call, the entry point that takes no self table.
            DG.Tweening.TweenCallback<int> result = new DG.Tweening.TweenCallback<int>(target.Call);
            // Delegate.Method returns the MethodInfo of the bound method, here Call. It can only
            // be read once the delegate exists, so this assignment must come after construction.
            // Every branch in this file repeats this step with its own wrapper type.
            target.method = result.Method;
            return result;
        }
        else
        {
            // This branch differs from the flag false branch in two places only: the wrapper
            // constructor also receives self, and the delegate is bound to CallWithSelf instead of
            // Call. A null self is passed through as it is.
            DG_Tweening_TweenCallback_int_Event target = new DG_Tweening_TweenCallback_int_Event(func, self);
            DG.Tweening.TweenCallback<int> result = new DG.Tweening.TweenCallback<int>(target.CallWithSelf);
            // As in the other branch, the MethodInfo stored here is that of CallWithSelf, since
            // that is the method the delegate was built on.
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Answers whether the Lua value at stack index pos in state L can be used as a
    /// TweenCallback&lt;int&gt;. The whole decision is left to TypeChecker.CheckDelegateType,
    /// called with this exact delegate type.
    /// </summary>
    bool Check_DG_Tweening_TweenCallback_int(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback<int>), L, pos);
    }

    /// <summary>
    /// Hands the delegate to the general ToLua.Push overload, which puts it on the Lua stack of
    /// state L. No conversion specific to this delegate type happens here.
    /// </summary>
    void Push_DG_Tweening_TweenCallback_int(System.IntPtr L, DG.Tweening.TweenCallback<int> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Same three-way construction as above, for a delegate that takes a RectTransform and returns
    /// nothing.
    /// </summary>
    public UnityEngine.RectTransform.ReapplyDrivenProperties UnityEngine_RectTransform_ReapplyDrivenProperties(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // With no Lua function, the returned delegate accepts the RectTransform and ignores it.
        if (func == null)
        {
            return (UnityEngine.RectTransform param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper is given func only; the delegate bound to Call on the next line never
            // sees a self table.
            UnityEngine_RectTransform_ReapplyDrivenProperties_Event target = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func);
            UnityEngine.RectTransform.ReapplyDrivenProperties result = new UnityEngine.RectTransform.ReapplyDrivenProperties(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With flag true, the wrapper receives both func and self, and the delegate is bound
            // to CallWithSelf.
            UnityEngine_RectTransform_ReapplyDrivenProperties_Event target = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func, self);
            UnityEngine.RectTransform.ReapplyDrivenProperties result = new UnityEngine.RectTransform.ReapplyDrivenProperties(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// The typeof argument must match the delegate type the factory above returns, otherwise
    /// checking and construction would disagree about which Lua values qualify.
    /// </summary>
    bool Check_UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), L, pos);
    }

    void Push_UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L, UnityEngine.RectTransform.ReapplyDrivenProperties o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Converts a Lua function into a Camera.CameraCallback, whose single parameter is a Camera.
    /// </summary>
    public UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The no-op fallback lets a null func still yield a callable CameraCallback whose Camera
        // argument is discarded.
        if (func == null)
        {
            return (UnityEngine.Camera param0) =>
            {
            };
        }

        if (flag == false)
        {
            UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func);
            UnityEngine.Camera.CameraCallback result = new UnityEngine.Camera.CameraCallback(target.Call);
            // Records CameraCallback's bound method on the wrapper, after the delegate exists.
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self table travels into the wrapper here; whether a nil or missing table is
            // acceptable is left to the wrapper and the Lua side.
            UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func, self);
            UnityEngine.Camera.CameraCallback result = new UnityEngine.Camera.CameraCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// The boolean result comes unchanged from CheckDelegateType for the CameraCallback type at
    /// position pos.
    /// </summary>
    bool Check_UnityEngine_Camera_CameraCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Camera.CameraCallback), L, pos);
    }

    void Push_UnityEngine_Camera_CameraCallback(System.IntPtr L, UnityEngine.Camera.CameraCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Produces an Application.AdvertisingIdentifierCallback, a three-argument delegate of string,
    /// bool and string, backed by a Lua function.
    /// </summary>
    public UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // All three arguments are ignored by the fallback. For example, invoking it with ("id",
        // true, "err") does nothing and returns nothing.
        if (func == null)
        {
            return (string param0, bool param1, string param2) =>
            {
            };
        }

        if (flag == false)
        {
            // The flag false path again uses the single-argument wrapper constructor and Call.
            UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
            UnityEngine.Application.AdvertisingIdentifierCallback result = new UnityEngine.Application.AdvertisingIdentifierCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The flag true path binds CallWithSelf, so the Lua function can be given the self
            // table in addition to the three callback arguments.
            UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self);
            UnityEngine.Application.AdvertisingIdentifierCallback result = new UnityEngine.Application.AdvertisingIdentifierCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against the AdvertisingIdentifierCallback type only.
    /// </summary>
    bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos);
    }

    void Push_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a parameterless Application.LowMemoryCallback from a Lua function.
    /// </summary>
    public UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Because the delegate has no parameters, the fallback is an empty parameterless lambda.
        // Invoking it has no effect.
        if (func == null)
        {
            return () =>
            {
            };
        }

        if (flag == false)
        {
            // The Call method bound on the next line must match LowMemoryCallback's empty
            // parameter list for the delegate construction to compile.
            UnityEngine_Application_LowMemoryCallback_Event target = new UnityEngine_Application_LowMemoryCallback_Event(func);
            UnityEngine.Application.LowMemoryCallback result = new UnityEngine.Application.LowMemoryCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self variant differs only in the constructor arguments and the bound method,
            // CallWithSelf.
            UnityEngine_Application_LowMemoryCallback_Event target = new UnityEngine_Application_LowMemoryCallback_Event(func, self);
            UnityEngine.Application.LowMemoryCallback result = new UnityEngine.Application.LowMemoryCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Delegates the type test for a LowMemoryCallback at stack index pos to TypeChecker.
    /// </summary>
    bool Check_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos);
    }

    void Push_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, UnityEngine.Application.LowMemoryCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds an Application.LogCallback, taking two strings and a LogType, backed by a Lua
    /// function.
    /// </summary>
    public UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback accepts both strings and the LogType and discards them, so attaching it as
        // a log handler has no visible effect.
        if (func == null)
        {
            return (string param0, string param1, UnityEngine.LogType param2) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper without self is bound to Call. The next statement copies that MethodInfo
            // onto the wrapper.
            UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func);
            UnityEngine.Application.LogCallback result = new UnityEngine.Application.LogCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // Same as the branch above, but the wrapper also keeps self and the delegate targets
            // CallWithSelf.
            UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func, self);
            UnityEngine.Application.LogCallback result = new UnityEngine.Application.LogCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_UnityEngine_Application_LogCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LogCallback), L, pos);
    }

    /// <summary>
    /// Pushes a LogCallback through the shared ToLua.Push overload onto the stack of state L.
    /// </summary>
    void Push_UnityEngine_Application_LogCallback(System.IntPtr L, UnityEngine.Application.LogCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;bool&gt;.
    /// </summary>
    public System.Action<bool> System_Action_bool(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // With func null, the returned Action<bool> ignores its bool, so calls with true and false
        // both do nothing.
        if (func == null)
        {
            return (bool param0) =>
            {
            };
        }

        if (flag == false)
        {
            // Action<bool> is built on the wrapper's Call method, which must accept a single bool.
            System_Action_bool_Event target = new System_Action_bool_Event(func);
            System.Action<bool> result = new System.Action<bool>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // In the flag true case, the self table is stored in the wrapper and the delegate uses
            // CallWithSelf.
            System_Action_bool_Event target = new System_Action_bool_Event(func, self);
            System.Action<bool> result = new System.Action<bool>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// The type check for Action&lt;bool&gt; at position pos is done by CheckDelegateType.
    /// </summary>
    bool Check_System_Action_bool(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<bool>), L, pos);
    }

    void Push_System_Action_bool(System.IntPtr L, System.Action<bool> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;string&gt;, with the same three outcomes as the methods
    /// above.
    /// </summary>
    public System.Action<string> System_Action_string(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback drops the string argument, whatever its value, including null.
        if (func == null)
        {
            return (string param0) =>
            {
            };
        }

        if (flag == false)
        {
            // Without self, only func goes into the wrapper.
            System_Action_string_Event target = new System_Action_string_Event(func);
            System.Action<string> result = new System.Action<string>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With self, both func and self go into the wrapper, and the bound method is
            // CallWithSelf.
            System_Action_string_Event target = new System_Action_string_Event(func, self);
            System.Action<string> result = new System.Action<string>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_System_Action_string(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<string>), L, pos);
    }

    /// <summary>
    /// Pushes an Action&lt;string&gt; onto the Lua stack of state L through ToLua.Push.
    /// </summary>
    void Push_System_Action_string(System.IntPtr L, System.Action<string> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as a Func&lt;bool&gt;. This is the only delegate type in the file that
    /// returns a value.
    /// </summary>
    public System.Func<bool> System_Func_bool(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Since a Func<bool> must return something, the fallback returns false rather than being
        // empty. A caller that polls it therefore gets false on every call.
        if (func == null)
        {
            return () =>
            {
                return false;
            };
        }

        if (flag == false)
        {
            // With flag false, the bool returned by the delegate comes from the wrapper's Call
            // method.
            System_Func_bool_Event target = new System_Func_bool_Event(func);
            System.Func<bool> result = new System.Func<bool>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With flag true, the bool comes from CallWithSelf.
            System_Func_bool_Event target = new System_Func_bool_Event(func, self);
            System.Func<bool> result = new System.Func<bool>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against the Func&lt;bool&gt; type.
    /// </summary>
    bool Check_System_Func_bool(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Func<bool>), L, pos);
    }

    void Push_System_Func_bool(System.IntPtr L, System.Func<bool> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds an AudioClip.PCMReaderCallback, whose single parameter is a float array, backed by a
    /// Lua function.
    /// </summary>
    public UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback neither reads nor writes the float array, so the array passed in is left
        // exactly as the caller gave it.
        if (func == null)
        {
            return (float[] param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper built from func alone becomes the target of the PCMReaderCallback bound
            // to Call.
            UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
            UnityEngine.AudioClip.PCMReaderCallback result = new UnityEngine.AudioClip.PCMReaderCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self variant binds CallWithSelf, so the Lua function can receive the table
            // together with the array.
            UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self);
            UnityEngine.AudioClip.PCMReaderCallback result = new UnityEngine.AudioClip.PCMReaderCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks whether the Lua value at pos can serve as a PCMReaderCallback.
    /// </summary>
    bool Check_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos);
    }

    void Push_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, UnityEngine.AudioClip.PCMReaderCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds an AudioClip.PCMSetPositionCallback, which takes one int, from a Lua function.
    /// </summary>
    public UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // With no Lua function, the int position passed to the callback is ignored.
        if (func == null)
        {
            return (int param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The flag false branch uses the func-only constructor and Call, as in every other
            // factory method here.
            UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
            UnityEngine.AudioClip.PCMSetPositionCallback result = new UnityEngine.AudioClip.PCMSetPositionCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The flag true branch passes self and binds CallWithSelf.
            UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self);
            UnityEngine.AudioClip.PCMSetPositionCallback result = new UnityEngine.AudioClip.PCMSetPositionCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos);
    }

    /// <summary>
    /// Pushes a PCMSetPositionCallback through the shared ToLua.Push overload.
    /// </summary>
    void Push_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;AsyncOperation&gt;.
    /// </summary>
    public System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback accepts the AsyncOperation and does nothing with it.
        if (func == null)
        {
            return (UnityEngine.AsyncOperation param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper is built from func only, and the resulting delegate is bound to its Call
            // method.
            System_Action_UnityEngine_AsyncOperation_Event target = new System_Action_UnityEngine_AsyncOperation_Event(func);
            System.Action<UnityEngine.AsyncOperation> result = new System.Action<UnityEngine.AsyncOperation>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // Both func and self are stored in this wrapper before the delegate is bound to
            // CallWithSelf.
            System_Action_UnityEngine_AsyncOperation_Event target = new System_Action_UnityEngine_AsyncOperation_Event(func, self);
            System.Action<UnityEngine.AsyncOperation> result = new System.Action<UnityEngine.AsyncOperation>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against Action&lt;AsyncOperation&gt;.
    /// </summary>
    bool Check_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos);
    }

    void Push_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, System.Action<UnityEngine.AsyncOperation> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds an Event.EvtCallback, which takes two object parameters, from a Lua function.
    /// </summary>
    public UnityBase.Event.EvtCallback UnityBase_Event_EvtCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback ignores both object arguments, whether or not they are null.
        if (func == null)
        {
            return (object param0, object param1) =>
            {
            };
        }

        if (flag == false)
        {
            // With flag false, the EvtCallback is bound to Call on a wrapper holding only func.
            UnityBase_Event_EvtCallback_Event target = new UnityBase_Event_EvtCallback_Event(func);
            UnityBase.Event.EvtCallback result = new UnityBase.Event.EvtCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With flag true, self is stored alongside func, and the delegate uses CallWithSelf.
            UnityBase_Event_EvtCallback_Event target = new UnityBase_Event_EvtCallback_Event(func, self);
            UnityBase.Event.EvtCallback result = new UnityBase.Event.EvtCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks whether the Lua value at stack index pos fits the EvtCallback type.
    /// </summary>
    bool Check_UnityBase_Event_EvtCallback(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityBase.Event.EvtCallback), L, pos);
    }

    void Push_UnityBase_Event_EvtCallback(System.IntPtr L, UnityBase.Event.EvtCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Res.OnBatchLoading, a four-parameter delegate of ulong, float, int and int, from a
    /// Lua function.
    /// </summary>
    public UnityBase.Res.OnBatchLoading UnityBase_Res_OnBatchLoading(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback takes all four values and discards them. For example, (7UL, 0.5f, 3, 6)
        // produces no effect.
        if (func == null)
        {
            return (ulong param0, float param1, int param2, int param3) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper's Call must accept the same four parameters for this delegate
            // construction to compile.
            UnityBase_Res_OnBatchLoading_Event target = new UnityBase_Res_OnBatchLoading_Event(func);
            UnityBase.Res.OnBatchLoading result = new UnityBase.Res.OnBatchLoading(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self variant is otherwise identical, binding CallWithSelf.
            UnityBase_Res_OnBatchLoading_Event target = new UnityBase_Res_OnBatchLoading_Event(func, self);
            UnityBase.Res.OnBatchLoading result = new UnityBase.Res.OnBatchLoading(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_UnityBase_Res_OnBatchLoading(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityBase.Res.OnBatchLoading), L, pos);
    }

    /// <summary>
    /// Pushes an OnBatchLoading delegate onto the stack of state L.
    /// </summary>
    void Push_UnityBase_Res_OnBatchLoading(System.IntPtr L, UnityBase.Res.OnBatchLoading o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Res.OnResLoadEnd, taking a single ResData, from a Lua function.
    /// </summary>
    public UnityBase.Res.OnResLoadEnd UnityBase_Res_OnResLoadEnd(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The ResData passed to the fallback is ignored.
        if (func == null)
        {
            return (UnityBase.Res.ResData param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The func-only wrapper becomes the delegate's target through Call.
            UnityBase_Res_OnResLoadEnd_Event target = new UnityBase_Res_OnResLoadEnd_Event(func);
            UnityBase.Res.OnResLoadEnd result = new UnityBase.Res.OnResLoadEnd(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self table goes into the wrapper here, and CallWithSelf is bound on the next
            // line.
            UnityBase_Res_OnResLoadEnd_Event target = new UnityBase_Res_OnResLoadEnd_Event(func, self);
            UnityBase.Res.OnResLoadEnd result = new UnityBase.Res.OnResLoadEnd(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks whether the Lua value at pos can serve as an OnResLoadEnd.
    /// </summary>
    bool Check_UnityBase_Res_OnResLoadEnd(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityBase.Res.OnResLoadEnd), L, pos);
    }

    void Push_UnityBase_Res_OnResLoadEnd(System.IntPtr L, UnityBase.Res.OnResLoadEnd o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Res.OnResLoading from a Lua function; its parameters are ResData, ulong and float.
    /// </summary>
    public UnityBase.Res.OnResLoading UnityBase_Res_OnResLoading(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // All three arguments are discarded when func is null.
        if (func == null)
        {
            return (UnityBase.Res.ResData param0, ulong param1, float param2) =>
            {
            };
        }

        if (flag == false)
        {
            // The flag false branch uses the func-only wrapper bound to Call.
            UnityBase_Res_OnResLoading_Event target = new UnityBase_Res_OnResLoading_Event(func);
            UnityBase.Res.OnResLoading result = new UnityBase.Res.OnResLoading(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The flag true branch uses the wrapper holding self, bound to CallWithSelf.
            UnityBase_Res_OnResLoading_Event target = new UnityBase_Res_OnResLoading_Event(func, self);
            UnityBase.Res.OnResLoading result = new UnityBase.Res.OnResLoading(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_UnityBase_Res_OnResLoading(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityBase.Res.OnResLoading), L, pos);
    }

    /// <summary>
    /// Pushes an OnResLoading delegate through ToLua.Push.
    /// </summary>
    void Push_UnityBase_Res_OnResLoading(System.IntPtr L, UnityBase.Res.OnResLoading o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;float&gt;.
    /// </summary>
    public System.Action<float> System_Action_float(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback ignores its float argument, including NaN and infinities.
        if (func == null)
        {
            return (float param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The wrapper built from func alone is bound to Call.
            System_Action_float_Event target = new System_Action_float_Event(func);
            System.Action<float> result = new System.Action<float>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The wrapper is built with self, and the delegate targets CallWithSelf.
            System_Action_float_Event target = new System_Action_float_Event(func, self);
            System.Action<float> result = new System.Action<float>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against Action&lt;float&gt;.
    /// </summary>
    bool Check_System_Action_float(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<float>), L, pos);
    }

    void Push_System_Action_float(System.IntPtr L, System.Action<float> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Comp.MoveEndCallBack, taking an int and a bool, from a Lua function.
    /// </summary>
    public Game.Comp.MoveEndCallBack Game_Comp_MoveEndCallBack(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // With no Lua function, both the int and the bool are dropped.
        if (func == null)
        {
            return (int param0, bool param1) =>
            {
            };
        }

        if (flag == false)
        {
            // The MoveEndCallBack is bound to the wrapper's Call method when flag is false.
            Game_Comp_MoveEndCallBack_Event target = new Game_Comp_MoveEndCallBack_Event(func);
            Game.Comp.MoveEndCallBack result = new Game.Comp.MoveEndCallBack(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // When flag is true, self is kept in the wrapper and CallWithSelf is bound.
            Game_Comp_MoveEndCallBack_Event target = new Game_Comp_MoveEndCallBack_Event(func, self);
            Game.Comp.MoveEndCallBack result = new Game.Comp.MoveEndCallBack(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks whether the Lua value at pos fits MoveEndCallBack.
    /// </summary>
    bool Check_Game_Comp_MoveEndCallBack(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(Game.Comp.MoveEndCallBack), L, pos);
    }

    void Push_Game_Comp_MoveEndCallBack(System.IntPtr L, Game.Comp.MoveEndCallBack o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;object&gt;.
    /// </summary>
    public System.Action<object> System_Action_object(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback accepts any object, or null, and does nothing with it.
        if (func == null)
        {
            return (object param0) =>
            {
            };
        }

        if (flag == false)
        {
            // Without self, the Action<object> targets the wrapper's Call method.
            System_Action_object_Event target = new System_Action_object_Event(func);
            System.Action<object> result = new System.Action<object>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With self, the wrapper receives self, and CallWithSelf becomes the bound method.
            System_Action_object_Event target = new System_Action_object_Event(func, self);
            System.Action<object> result = new System.Action<object>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    bool Check_System_Action_object(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<object>), L, pos);
    }

    /// <summary>
    /// Pushes an Action&lt;object&gt; onto the Lua stack through the shared overload.
    /// </summary>
    void Push_System_Action_object(System.IntPtr L, System.Action<object> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Common.OnFPSChanged, whose single parameter is an int, from a Lua function.
    /// </summary>
    public Common.OnFPSChanged Common_OnFPSChanged(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The int passed to the fallback is ignored, so a change from one value to another has no
        // effect when func is null.
        if (func == null)
        {
            return (int param0) =>
            {
            };
        }

        if (flag == false)
        {
            // The func-only wrapper is bound through Call.
            Common_OnFPSChanged_Event target = new Common_OnFPSChanged_Event(func);
            Common.OnFPSChanged result = new Common.OnFPSChanged(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The wrapper holding self is bound through CallWithSelf.
            Common_OnFPSChanged_Event target = new Common_OnFPSChanged_Event(func, self);
            Common.OnFPSChanged result = new Common.OnFPSChanged(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against the OnFPSChanged delegate type.
    /// </summary>
    bool Check_Common_OnFPSChanged(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(Common.OnFPSChanged), L, pos);
    }

    void Push_Common_OnFPSChanged(System.IntPtr L, Common.OnFPSChanged o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps a Lua function as an Action&lt;PendingNotification&gt;, the last of the delegate types
    /// handled in this file.
    /// </summary>
    public System.Action<NotificationFramework.PendingNotification> System_Action_NotificationFramework_PendingNotification(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The fallback accepts a PendingNotification and ignores it.
        if (func == null)
        {
            return (NotificationFramework.PendingNotification param0) =>
            {
            };
        }

        if (flag == false)
        {
            // When flag is false, self is not used, and the delegate is bound to Call.
            System_Action_NotificationFramework_PendingNotification_Event target = new System_Action_NotificationFramework_PendingNotification_Event(func);
            System.Action<NotificationFramework.PendingNotification> result = new System.Action<NotificationFramework.PendingNotification>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // When flag is true, self is handed to the wrapper, and CallWithSelf is bound.
            System_Action_NotificationFramework_PendingNotification_Event target = new System_Action_NotificationFramework_PendingNotification_Event(func, self);
            System.Action<NotificationFramework.PendingNotification> result = new System.Action<NotificationFramework.PendingNotification>(target.CallWithSelf);
            // As in every branch, the MethodInfo of the bound method is stored on the wrapper only
            // after the delegate has been constructed.
            target.method = result.Method;
            return result;
        }
    }

    /// <summary>
    /// Checks the Lua value at pos against Action&lt;PendingNotification&gt;.
    /// </summary>
    bool Check_System_Action_NotificationFramework_PendingNotification(System.IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<NotificationFramework.PendingNotification>), L, pos);
    }

    /// <summary>
    /// Pushes an Action&lt;PendingNotification&gt; onto the stack of state L through ToLua.Push.
    /// </summary>
    void Push_System_Action_NotificationFramework_PendingNotification(System.IntPtr L, System.Action<NotificationFramework.PendingNotification> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }
}
