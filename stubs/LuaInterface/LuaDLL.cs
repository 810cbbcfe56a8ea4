// Stand-in for tolua's LuaDLL and small LuaInterface types, mapped onto KeraLua: written from src/'s calls.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    // Values are Lua's own (KeraLua's LuaGC).
    public enum LuaGCOptions
    {
        LUA_GCCOLLECT = 2,
    }

    public static class LuaConst
    {
        public static bool openLuaSocket = false;
    }

    // Message is the Lua error message; traceback holds Lua's stack traceback, if any.
    public class LuaException : Exception
    {
        public string traceback;

        public LuaException(string msg, string traceback = null) : base(msg)
        {
            this.traceback = traceback;
        }

        public override string ToString()
        {
            return traceback == null ? base.ToString() : Message + "\n" + traceback + "\n" + StackTrace;
        }
    }

    // Errors never leave C# as a Lua error (longjmp): toluaL_exception records the message and the
    // dispatcher in LuaState hands it to the Lua-side wrapper, which raises it.
    public static class LuaDLL
    {
        static Lua Get(IntPtr L)
        {
            LuaState.Get(L, out Lua l);
            return l;
        }

        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            LuaState.pendingError = o == null && msg != null ? msg : e.Message;
            return -1;
        }

        public static int luaL_throw(IntPtr L, string message)
        {
            throw new LuaException(message);
        }

        public static int lua_gettop(IntPtr L)
        {
            return Get(L).GetTop();
        }

        public static double luaL_checknumber(IntPtr L, int i)
        {
            Lua l = Get(L);
            double? d = l.ToNumberX(i);
            if (d == null)
            {
                throw ToLua.ArgError(l, i, "number");
            }
            return d.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int i)
        {
            Lua l = Get(L);
            if (!l.IsBoolean(i))
            {
                throw ToLua.ArgError(l, i, "boolean");
            }
            return l.ToBoolean(i);
        }

        public static long tolua_checkint64(IntPtr L, int i)
        {
            Lua l = Get(L);
            return l.IsInteger(i) ? l.ToInteger(i) : (long)luaL_checknumber(L, i);
        }

        public static double lua_tonumber(IntPtr L, int i)
        {
            return Get(L).ToNumber(i);
        }

        public static int lua_isuserdata(IntPtr L, int i)
        {
            return Get(L).IsUserData(i) ? 1 : 0;
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            Get(L).PushBoolean(b);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Get(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            Get(L).PushNumber(n);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            LuaState.PushStr(Get(L), s);
        }

        public static int luaopen_socket_core(IntPtr L)
        {
            throw new LuaException("socket.core (LuaSocket) is not available in this build: KeraLua's Lua 5.4 has no LuaSocket natives");
        }

        public static int luaopen_mime_core(IntPtr L)
        {
            throw new LuaException("mime.core (LuaSocket) is not available in this build: KeraLua's Lua 5.4 has no LuaSocket natives");
        }
    }

    public enum EventOp
    {
        None = 0,
        Add = 1,
        Sub = 2,
    }

    // What an event getter hands to Lua: `obj.onX = obj.onX + fn` (or - fn) sets op and func through
    // __add / __sub, and the event setter then does += or -=.
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public Delegate func;
        public Type type;

        public EventObject(Type t)
        {
            type = t;
        }

        internal static int Add(IntPtr L)
        {
            return Apply(L, EventOp.Add);
        }

        internal static int Sub(IntPtr L)
        {
            return Apply(L, EventOp.Sub);
        }

        static int Apply(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
            ev.func = (Delegate)ToLua.CheckObject(L, 2, ev.type);
            ev.op = op;
            ToLua.Push(L, ev);
            return 1;
        }
    }
}
