/*
 * Exposes NetMsgInterface's two float and byte converters and its parameterless constructor to
 * Lua, converting between Lua numbers and byte buffers.
 */
using System;
using LuaInterface;

public class NetC_NetMsgInterfaceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetC.NetMsgInterface), typeof(System.Object));
		L.RegFunction("b2f", b2f);
		L.RegFunction("f2b", f2b);
		L.RegFunction("New", _CreateNetC_NetMsgInterface);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNetC_NetMsgInterface(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				NetC.NetMsgInterface obj = new NetC.NetMsgInterface();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NetC.NetMsgInterface.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int b2f(IntPtr L)
	{
		try
		{
			// The function is static, so no instance is passed and exactly one argument is
			// expected, as in NetMsgInterface.b2f(bytes).
			ToLua.CheckArgsCount(L, 1);
			byte[] buf = ToLua.CheckByteBuffer(L, 1);
			float result = NetC.NetMsgInterface.b2f(buf);
			// The float widens to a Lua double, so a stored 0.1 comes back as 0.100000001490116.
			LuaDLL.lua_pushnumber(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int f2b(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The Lua double is narrowed to float before conversion, so any precision beyond float
			// is lost.
			float value = (float)LuaDLL.luaL_checknumber(L, 1);
			byte[] result = NetC.NetMsgInterface.f2b(value);
			ToLua.Push(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
