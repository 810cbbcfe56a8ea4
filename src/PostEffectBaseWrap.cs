/*
 * Exposes PostEffectBase to Lua with equality and string metamethods, a read-write shader field
 * and a read-only _Material property. It follows the same stack-slot and error-reporting pattern
 * as the other wrappers, with the component always in slot 1.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PostEffectBaseWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PostEffectBase), typeof(MonoBehaviour));
		L.RegFunction("__eq", new LuaCSFunction(PostEffectBaseWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("shader", new LuaCSFunction(PostEffectBaseWrap.get_shader), new LuaCSFunction(PostEffectBaseWrap.set_shader));
		// Passing null as the setter makes _Material read-only from Lua, so only get__Material is
		// bound.
		L.RegVar("_Material", new LuaCSFunction(PostEffectBaseWrap.get__Material), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Comparison uses UnityEngine.Object's operator, not reference equality of the Lua
			// userdata.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shader(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Shader o = ((PostEffectBase)obj).shader;
			ToLua.PushSealed<Shader>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index shader on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Material(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// An exception thrown while reading _Material is also caught below and reported with
			// the nil-index message.
			Material o = ((PostEffectBase)obj)._Material;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Material on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shader(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PostEffectBase postEffectBase = (PostEffectBase)obj;
			// The new value must be a Shader. The check happens before the field is written, so a
			// failed check leaves shader unchanged.
			Shader shader = (Shader)ToLua.CheckObject(L, 2, typeof(Shader));
			postEffectBase.shader = shader;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index shader on a nil value");
		}
		return result;
	}
}
