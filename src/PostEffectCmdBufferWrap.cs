/// <summary>
/// Exposes PostEffectCmdBuffer to Lua scripts through the LuaInterface (ToLua) binding layer.
/// Register declares the class, then attaches one method, the equality and string metamethods, and
/// a getter/setter pair for each exposed field. Every callback reads its arguments from the Lua
/// stack, with the instance at index 1 and any value at index 2 onward. It returns how many results
/// it pushed back: one for getters and the equality check, zero for setters and SetOutline. A .NET
/// exception thrown inside a callback is caught and handed to toluaL_exception rather than escaping
/// into native Lua code.
/// </summary>
public class PostEffectCmdBufferWrap
{
    /// <summary>
    /// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because they
    /// attach to whichever class is currently open; registering outside that window would not bind
    /// them to PostEffectCmdBuffer.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Passing PostEffectBase as the second type declares it as the base of this Lua class, so
        // the base type's own wrapper is expected to be registered as well.
        L.BeginClass(typeof(PostEffectCmdBuffer), typeof(PostEffectBase));
        L.RegFunction("SetOutline", SetOutline);
        // Lua's == on two userdata of this class routes to op_Equality, so comparisons follow
        // Unity's object equality rather than raw reference identity in Lua.
        L.RegFunction("__eq", op_Equality);
        // String conversion reuses the shared ToLua helper instead of a class-specific one.
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Each RegVar binds a field name as Lua sees it to a getter and a setter; the string must
        // match what scripts write, e.g. effect.outlineShader.
        L.RegVar("outlineShader", get_outlineShader, set_outlineShader);
        L.RegVar("samplerScale", get_samplerScale, set_samplerScale);
        L.RegVar("downSample", get_downSample, set_downSample);
        L.RegVar("iteration", get_iteration, set_iteration);
        L.RegVar("outLineColor", get_outLineColor, set_outLineColor);
        L.RegVar("outLineStrength", get_outLineStrength, set_outLineStrength);
        L.RegVar("grayFactor", get_grayFactor, set_grayFactor);
        L.RegVar("targetObject", get_targetObject, set_targetObject);
        L.RegVar("effectType", get_effectType, set_effectType);
        L.RegVar("isTest", get_isTest, set_isTest);
        L.RegVar("grayShader", get_grayShader, set_grayShader);
        // Closes the class opened by BeginClass; registrations after this point no longer target
        // PostEffectCmdBuffer.
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the static method as a callback invoked from native code, which
    /// ahead-of-time compiled runtimes such as IL2CPP need in order to produce a callable entry
    /// point; every callback below carries it for the same reason.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetOutline(System.IntPtr L)
    {
        try
        {
            // The count includes the instance itself, so a Lua call obj:SetOutline(go) yields 2
            // and obj:SetOutline(go, 3) yields 3.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Overloads are chosen purely by argument count, not by argument types.
            if (count == 2)
            {
                PostEffectCmdBuffer obj = (PostEffectCmdBuffer)LuaInterface.ToLua.CheckObject<PostEffectCmdBuffer>(L, 1);
                UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
                // With no explicit second argument, the wrapper supplies 1.
                obj.SetOutline(arg0, 1);
                return 0;
            }
            else if (count == 3)
            {
                PostEffectCmdBuffer obj = (PostEffectCmdBuffer)LuaInterface.ToLua.CheckObject<PostEffectCmdBuffer>(L, 1);
                UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
                // The Lua number arrives as a double and the cast truncates toward zero: 2.7
                // becomes 2 and -1.5 becomes -1.
                int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
                obj.SetOutline(arg0, arg1);
                return 0;
            }
            // Any other count, such as 1 (the instance alone) or 4, raises a Lua error naming the
            // method instead of guessing an overload.
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: PostEffectCmdBuffer.SetOutline");
        }
        catch (System.Exception e)
        {
            // Exceptions from the type checks or from SetOutline itself are converted into a Lua
            // error, so the script sees a failure instead of the host crashing.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            // Requires exactly two operands, which is what Lua supplies to an __eq metamethod.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject does not check the type; the cast to UnityEngine.Object is what fails,
            // throwing InvalidCastException into the catch, if an operand is some other non-null
            // .NET object.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==, which treats a destroyed Unity object as
            // equal to null, unlike plain reference comparison.
            bool o = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            // One result, the boolean, is left on the stack.
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_outlineShader(System.IntPtr L)
    {
        // Declared outside the try so the catch can pass whatever was read from index 1, still
        // null if ToObject itself threw, into the error report.
        object o = null;

        try
        {
            // Index 1 is the receiver for every getter; if it is not a PostEffectCmdBuffer the
            // following cast throws, and if it is null the field access throws
            // NullReferenceException, both ending in the catch.
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Shader ret = ((PostEffectCmdBuffer)o).outlineShader;
            // PushSealed is used for Shader and GameObject values, while the Color and enum
            // getters use the general Push.
            LuaInterface.ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outlineShader on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_samplerScale(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            float ret = ((PostEffectCmdBuffer)o).samplerScale;
            // The float is widened to a double, the only number type this call accepts, so no
            // precision is lost.
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index samplerScale on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_downSample(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            int ret = ((PostEffectCmdBuffer)o).downSample;
            // Integer fields are pushed with lua_pushinteger rather than as a floating-point
            // number.
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index downSample on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_iteration(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            int ret = ((PostEffectCmdBuffer)o).iteration;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index iteration on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_outLineColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Color ret = ((PostEffectCmdBuffer)o).outLineColor;
            // Color is a struct, so Lua receives the value returned by the getter; changing it in
            // Lua does not alter the field until the setter is called.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outLineColor on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_outLineStrength(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            float ret = ((PostEffectCmdBuffer)o).outLineStrength;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outLineStrength on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_grayFactor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            float ret = ((PostEffectCmdBuffer)o).grayFactor;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index grayFactor on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_targetObject(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.GameObject ret = ((PostEffectCmdBuffer)o).targetObject;
            LuaInterface.ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index targetObject on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_effectType(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer.PostEffectType ret = ((PostEffectCmdBuffer)o).effectType;
            // The enum value goes through the general Push overload for enums rather than being
            // pushed as a plain number.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectType on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_isTest(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            bool ret = ((PostEffectCmdBuffer)o).isTest;
            // The C# bool maps directly to a Lua boolean.
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isTest on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_grayShader(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Shader ret = ((PostEffectCmdBuffer)o).grayShader;
            LuaInterface.ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index grayShader on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_outlineShader(System.IntPtr L)
    {
        object o = null;

        try
        {
            // Setters follow the same layout: instance at index 1, new value at index 2, and zero
            // results returned.
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // CheckObject validates that index 2 holds a Shader before the assignment; a wrong
            // type throws into the catch and leaves the field unchanged.
            UnityEngine.Shader arg0 = (UnityEngine.Shader)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Shader));
            obj.outlineShader = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outlineShader on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_samplerScale(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // Narrowing the double to float can lose precision, e.g. 0.1 becomes the nearest
            // float, roughly 0.100000001.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.samplerScale = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index samplerScale on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_downSample(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // Truncates toward zero like SetOutline's count argument, so setting 4.9 stores 4.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.downSample = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index downSample on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_iteration(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // Same truncation as downSample; no range check happens here, so zero or negative
            // values reach the field as given.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.iteration = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index iteration on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_outLineColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // ToColor converts the Lua value at index 2 into a UnityEngine.Color struct.
            UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
            obj.outLineColor = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outLineColor on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_outLineStrength(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // Same double-to-float narrowing as samplerScale before the value is stored.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.outLineStrength = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index outLineStrength on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_grayFactor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.grayFactor = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index grayFactor on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_targetObject(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // CheckObject requires a GameObject at index 2 before the assignment happens.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            obj.targetObject = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index targetObject on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_effectType(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // CheckObject returns the enum boxed as object, and the cast unboxes it; a value of
            // another type throws before effectType is touched.
            PostEffectCmdBuffer.PostEffectType arg0 = (PostEffectCmdBuffer.PostEffectType)LuaInterface.ToLua.CheckObject(L, 2, typeof(PostEffectCmdBuffer.PostEffectType));
            obj.effectType = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectType on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_isTest(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // luaL_checkboolean reads index 2 as a boolean for the assignment.
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.isTest = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isTest on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_grayShader(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            PostEffectCmdBuffer obj = (PostEffectCmdBuffer)o;
            // Same validation as the outlineShader setter, applied to the second Shader field.
            UnityEngine.Shader arg0 = (UnityEngine.Shader)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Shader));
            obj.grayShader = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            // As in every setter, the message passed with the exception names the field that was
            // being assigned.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index grayShader on a nil value");
        }
    }
}
