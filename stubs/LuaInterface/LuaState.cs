// Stand-in for tolua's LuaState (class registry, object table, chunk running) on KeraLua / Lua 5.4: written from src/'s calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KFunc = KeraLua.LuaFunction;

namespace LuaInterface
{
    public class LuaState
    {
        // Every C# function reaches Lua wrapped by `wrap`: the C# side never raises a Lua error, it
        // returns (ErrTag, message) and the Lua closure calls error(). Class tables double as the
        // instance metatables; their own metatable serves static members.
        const string Prelude = @"
local ERR, gc, eq, tostr, csload = ...
local rawget, rawset, rawequal, getmetatable, error, tostring = rawget, rawset, rawequal, getmetatable, error, tostring
local function check(a, ...)
    if rawequal(a, ERR) then error((...), 2) end
    return a, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
eq, tostr, csload = wrap(eq), wrap(tostr), wrap(csload)
local function nofield(k) error(""field or property '"" .. tostring(k) .. ""' does not exist"", 3) end
local function find(c, k, acc)
    repeat
        if acc == '.get' then local v = rawget(c, k) if v ~= nil then return v end end
        local f = rawget(c, acc)[k]
        if f then return nil, f end
        c = rawget(c, '.base')
    until c == nil
end
local function index(t, k)
    local v, g = find(getmetatable(t), k, '.get')
    if g then return check(g(t)) end
    if v == nil and select(2, find(getmetatable(t), k, '.set')) == nil then nofield(k) end
    return v
end
local function newindex(t, k, v)
    local _, s = find(getmetatable(t), k, '.set')
    if s == nil then nofield(k) end
    return check(s(t, v))
end
local smt = {
    __index = function(c, k) local v, g = find(c, k, '.get') if g then return check(g(c)) end return v end,
    __newindex = function(c, k, v) local _, s = find(c, k, '.set') if s then return check(s(c, v)) end rawset(c, k, v) end,
}
local function newclass(mod, name, base)
    local c = { ['.get'] = {}, ['.set'] = {}, ['.base'] = base, ['.name'] = name, __index = index, __newindex = newindex, __gc = gc }
    if mod then rawset(mod, name, c) end
    return setmetatable(c, smt)
end
local function endclass(c)
    local b = rawget(c, '.base')
    while b do
        for k, v in pairs(b) do
            if type(k) == 'string' and k:sub(1, 2) == '__' and rawget(c, k) == nil then rawset(c, k, v) end
        end
        b = rawget(b, '.base')
    end
    if rawget(c, '__eq') == nil then rawset(c, '__eq', eq) end
    if rawget(c, '__tostring') == nil then rawset(c, '__tostring', tostr) end
end
table.insert(package.searchers, 2, function(name)
    local b = csload(name)
    if b == nil then return ""\n\tno file '"" .. name .. ""' from the custom loader"" end
    return assert(load(b, '@' .. name)), name
end)
local function traceback(m) return debug.traceback(tostring(m), 2) end
return wrap, newclass, endclass, traceback
";
        const int Magic = 0x70AD0B1;
        static readonly IntPtr ErrTag = new IntPtr(0x7E5700);
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly List<LuaCSFunction> funcs = new List<LuaCSFunction>();
        static readonly KFunc dispatch = Dispatch, gc = Gc;
        [ThreadStatic] internal static string pendingError;

        internal Lua lua;
        readonly List<object> objs = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> objMap = new Dictionary<object, int>(new ObjKey());
        readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
        internal readonly Dictionary<(Type, IntPtr, IntPtr), WeakReference<Delegate>> delegates = new Dictionary<(Type, IntPtr, IntPtr), WeakReference<Delegate>>();
        internal readonly ConcurrentQueue<int> deadRefs = new ConcurrentQueue<int>();
        int wrapRef, newclassRef, endclassRef, tracebackRef, uboxRef, objMeta;

        // Reads a file for `require`: set it to LuaMgr.CustomLoader. Names get '.' replaced by '/'.
        public Func<string, byte[]> loader;

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            states[lua.Handle] = this;
            if (lua.LoadBuffer(Encoding.UTF8.GetBytes(Prelude), "=tolua-prelude") != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1));
            }
            lua.PushLightUserData(ErrTag);
            lua.PushCFunction(gc);
            PushRawFunction(lua, ObjEq);
            PushRawFunction(lua, ToLua.op_ToString);
            PushRawFunction(lua, ReadModule);
            if (lua.PCall(5, 4, 0) != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1));
            }
            tracebackRef = lua.Ref(LuaRegistry.Index);
            endclassRef = lua.Ref(LuaRegistry.Index);
            newclassRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            lua.NewTable();
            lua.NewTable();
            PushStr(lua, "v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            uboxRef = lua.Ref(LuaRegistry.Index);
            lua.PushNil();
            lua.PushNil();
            objMeta = NewClass("object", null);
            EndClass();
            lua.PushNil();
            metas[typeof(EventObject)] = NewClass("EventObject", null);
            RegFunction("__add", EventObject.Add);
            RegFunction("__sub", EventObject.Sub);
            EndClass();
            lua.Pop(1);
        }

        public IntPtr Ptr
        {
            get { return lua.Handle; }
        }

        // Everything is set up by the constructor; kept for LuaMgr's call order.
        public void Start()
        {
        }

        public void LuaSetTop(int top)
        {
            lua.SetTop(top);
        }

        /// <summary>
        /// tolua's LuaGC also takes a data argument for the collector; here it is always 0.
        /// </summary>
        public int LuaGC(LuaGCOptions what)
        {
            Drain();
            return lua.GarbageCollector((LuaGC)what, 0);
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Drain();
            int top = lua.GetTop();
            if (lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK)
            {
                string msg = ToStr(lua, -1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            Call(0, 0);
        }

        /// <summary>
        /// Each call makes a new LuaFunction with its own registry reference, and a missing name
        /// gives null without a log; tolua's GetFunction reuses a cached LuaFunction per name and
        /// by default logs a missing one.
        /// </summary>
        public LuaFunction GetFunction(string name)
        {
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (!lua.IsTable(-1))
                {
                    lua.SetTop(top);
                    return null;
                }
                PushStr(lua, part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            if (!lua.IsFunction(-1))
            {
                lua.SetTop(top);
                return null;
            }
            return new LuaFunction(this, lua);
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
                return;
            }
            PushStr(lua, name);
            lua.RawGet(-2);
            if (!lua.IsTable(-1))
            {
                lua.Pop(1);
                lua.NewTable();
                PushStr(lua, name);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
        }

        public void EndModule()
        {
            lua.Pop(1);
        }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            int b = baseType == null ? objMeta : MetaOf(baseType);
            if (b == objMeta)
            {
                lua.PushNil();
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, b);
            }
            int r = NewClass(name ?? t.Name, t);
            metas[t] = r;
            return r;
        }

        public void EndClass()
        {
            lua.RawGetInteger(LuaRegistry.Index, endclassRef);
            lua.PushCopy(-2);
            Call(1, 0);
            lua.Pop(1);
        }

        // Every enum value gets ToInt, as tolua's System.Enum gives it.
        public int BeginEnum(Type t)
        {
            int r = BeginClass(t, null);
            RegFunction("ToInt", EnumToInt);
            return r;
        }

        static int EnumToInt(IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, Convert.ToInt64(ToLua.ToObject(L, 1)));
            return 1;
        }

        public void EndEnum()
        {
            EndClass();
        }

        public void BeginPreLoad()
        {
            lua.GetField(LuaRegistry.Index, "_PRELOAD");
        }

        public void EndPreLoad()
        {
            lua.Pop(1);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushStr(lua, name);
            PushFunction(func);
            lua.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            SetAccessor(".get", name, get);
            SetAccessor(".set", name, set);
        }

        void SetAccessor(string table, string name, LuaCSFunction f)
        {
            if (f == null)
            {
                return;
            }
            PushStr(lua, table);
            lua.RawGet(-2);
            PushStr(lua, name);
            PushRawFunction(lua, f);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        // Expects the module (or nil) and the base table (or nil) on top; leaves module and class.
        int NewClass(string name, Type t)
        {
            lua.RawGetInteger(LuaRegistry.Index, newclassRef);
            lua.PushCopy(-3);
            PushStr(lua, name);
            lua.PushCopy(-4);
            Call(3, 1);
            lua.Remove(-2);
            if (t != null)
            {
                PushStr(lua, ".type");
                ToLua.PushValue(this, lua, t);
                lua.RawSet(-3);
            }
            lua.PushCopy(-1);
            return lua.Ref(LuaRegistry.Index);
        }

        int MetaOf(Type t)
        {
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (metas.TryGetValue(b, out int r))
                {
                    if (b != t)
                    {
                        metas[t] = r;
                    }
                    return r;
                }
            }
            return metas[t] = objMeta;
        }

        // Calls the function below the nargs arguments under the traceback handler; the results
        // replace them (LUA_MULTRET is -1). On error the stack is cut back and LuaException thrown.
        internal void Call(int nargs, int nresults)
        {
            int func = lua.GetTop() - nargs;
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            lua.Insert(func);
            if (lua.PCall(nargs, nresults, func) != LuaStatus.OK)
            {
                string msg = ToStr(lua, -1) ?? "error object is not a string";
                lua.SetTop(func - 1);
                int t = msg.IndexOf("\nstack traceback:\n");
                throw t < 0 ? new LuaException(msg) : new LuaException(msg.Substring(0, t), msg.Substring(t + 1));
            }
            lua.Remove(func);
        }

        internal void Drain()
        {
            while (deadRefs.TryDequeue(out int r))
            {
                lua.Unref(LuaRegistry.Index, r);
            }
        }

        internal static LuaState Get(IntPtr L, out Lua l)
        {
            if (states.TryGetValue(L, out LuaState s))
            {
                l = s.lua;
                return s;
            }
            l = Lua.FromIntPtr(L);
            return states[l.MainThread.Handle];
        }

        void PushFunction(LuaCSFunction f)
        {
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            PushRawFunction(lua, f);
            Call(1, 1);
        }

        static void PushRawFunction(Lua l, LuaCSFunction f)
        {
            lock (funcs)
            {
                l.PushInteger(funcs.Count);
                funcs.Add(f);
            }
            l.PushCClosure(dispatch, 1);
        }

        static int Dispatch(IntPtr L)
        {
            LuaState s = Get(L, out Lua l);
            LuaCSFunction f = funcs[(int)l.ToInteger(Lua.UpValueIndex(1))];
            int n;
            pendingError = null;
            try
            {
                n = f(L);
            }
            catch (Exception e)
            {
                pendingError ??= e.Message;
                n = -1;
            }
            if (pendingError == null)
            {
                return n;
            }
            string msg = pendingError;
            pendingError = null;
            l.SetTop(0);
            l.PushLightUserData(ErrTag);
            PushStr(l, msg);
            return 2;
        }

        static int Gc(IntPtr L)
        {
            try
            {
                LuaState s = Get(L, out Lua l);
                int i = Slot(l, 1);
                if (i >= 0)
                {
                    object o = s.objs[i];
                    s.objs[i] = null;
                    s.freeSlots.Push(i);
                    if (o != null && s.objMap.TryGetValue(o, out int j) && j == i)
                    {
                        s.objMap.Remove(o);
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        static int ObjEq(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        int ReadModule(IntPtr L)
        {
            string name = ToLua.CheckString(L, 1);
            byte[] b = loader == null ? null : loader(name.Replace('.', '/'));
            ToLua.Push(L, b);
            return 1;
        }

        static int Slot(Lua l, int i)
        {
            if (l.Type(i) != LuaType.UserData || l.RawLen(i) != 8)
            {
                return -1;
            }
            IntPtr p = l.ToUserData(i);
            return Marshal.ReadInt32(p) == Magic ? Marshal.ReadInt32(p, 4) : -1;
        }

        internal object ToObj(Lua l, int i)
        {
            int s = Slot(l, i);
            return s >= 0 ? objs[s] : null;
        }

        // Pushes a C# object as userdata; the same reference object (or equal enum value) gets the
        // same userdata while it lives.
        internal void PushObj(Lua l, object o)
        {
            bool cache = !o.GetType().IsValueType || o is Enum;
            if (cache && objMap.TryGetValue(o, out int old))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                l.RawGetInteger(-1, old);
                l.Remove(-2);
                if (l.Type(-1) == LuaType.UserData)
                {
                    return;
                }
                l.Pop(1);
            }
            int i;
            if (freeSlots.Count > 0)
            {
                i = freeSlots.Pop();
                objs[i] = o;
            }
            else
            {
                i = objs.Count;
                objs.Add(o);
            }
            IntPtr p = l.NewUserData(8);
            Marshal.WriteInt32(p, Magic);
            Marshal.WriteInt32(p, 4, i);
            l.RawGetInteger(LuaRegistry.Index, MetaOf(o.GetType()));
            l.SetMetaTable(-2);
            if (cache)
            {
                objMap[o] = i;
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                l.PushCopy(-2);
                l.RawSetInteger(-2, i);
                l.Pop(1);
            }
        }

        internal static void PushStr(Lua l, string s)
        {
            if (s == null)
            {
                l.PushNil();
            }
            else
            {
                l.PushBuffer(Encoding.UTF8.GetBytes(s));
            }
        }

        internal static string ToStr(Lua l, int i)
        {
            byte[] b = l.ToBuffer(i, false);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        sealed class ObjKey : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return ReferenceEquals(a, b) || a is Enum && a.Equals(b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
