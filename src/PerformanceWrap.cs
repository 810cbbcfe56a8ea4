/*
 * Exposes the Performance component to Lua: its Do method, equality and string metamethods, and
 * read-write mesh and mat fields. Each callback reads the component from stack slot 1 and acts on
 * it. Any failure is reported back to Lua as a Lua error.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PerformanceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Performance), typeof(MonoBehaviour));
		L.RegFunction("Do", new LuaCSFunction(PerformanceWrap.Do));
		// Routes Lua's == through UnityEngine.Object's overloaded operator, so comparison follows
		// Unity's rules, under which a destroyed object equals null.
		L.RegFunction("__eq", new LuaCSFunction(PerformanceWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar binds a getter and setter pair, so reading or assigning mesh from Lua runs
		// get_mesh or set_mesh.
		L.RegVar("mesh", new LuaCSFunction(PerformanceWrap.get_mesh), new LuaCSFunction(PerformanceWrap.set_mesh));
		L.RegVar("mat", new LuaCSFunction(PerformanceWrap.get_mat), new LuaCSFunction(PerformanceWrap.set_mat));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Do(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Performance performance = (Performance)ToLua.CheckObject<Performance>(L, 1);
			performance.Do();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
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
	private static int get_mesh(IntPtr L)
	{
		// obj is declared outside the try so that the catch can hand whatever was read from slot
		// 1, possibly null, to toluaL_exception along with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Mesh o = ((Performance)obj).mesh;
			// Mesh is a sealed Unity class, so the PushSealed overload is used to push it.
			ToLua.PushSealed<Mesh>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mesh on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mat(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Material o = ((Performance)obj).mat;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mat on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mesh(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Performance performance = (Performance)obj;
			// Argument 2 is type-checked as a Mesh before the assignment, so a wrong type raises
			// an error and leaves the field unchanged.
			Mesh mesh = (Mesh)ToLua.CheckObject(L, 2, typeof(Mesh));
			performance.mesh = mesh;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mesh on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mat(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Performance performance = (Performance)obj;
			// Material is checked in the same way, and a failed check leaves mat as it was.
			Material mat = (Material)ToLua.CheckObject<Material>(L, 2);
			performance.mat = mat;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mat on a nil value");
		}
		return result;
	}
}
