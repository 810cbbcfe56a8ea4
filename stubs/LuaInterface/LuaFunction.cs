// Stand-in for tolua's LuaBaseRef, LuaFunction, LuaTable and LuaDelegate on KeraLua: written from src/'s calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;

namespace LuaInterface
{
    // A registry reference to a Lua value. A reference that is collected without Dispose is released
    // on the Lua thread at the next call into Lua.
    public class LuaBaseRef : IDisposable
    {
        internal LuaState state;
        internal int reference;
        internal IntPtr ptr;

        internal LuaBaseRef(LuaState s, Lua l)
        {
            state = s;
            ptr = l.ToPointer(-1);
            reference = l.Ref(LuaRegistry.Index);
        }

        ~LuaBaseRef()
        {
            if (reference > 0)
            {
                state.deadRefs.Enqueue(reference);
            }
        }

        internal void PushSelf(Lua l)
        {
            l.RawGetInteger(LuaRegistry.Index, reference);
        }

        /// <summary>
        /// This releases the registry reference at once; tolua's LuaBaseRef counts AddRef calls and
        /// releases only when that count reaches zero, and this stub has no AddRef.
        /// </summary>
        public void Dispose()
        {
            if (reference > 0)
            {
                state.lua.Unref(LuaRegistry.Index, reference);
            }
            reference = 0;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Unlike tolua's LuaTable, this one has no indexers or field access; it only holds a reference
    /// that can be pushed back to Lua.
    /// </summary>
    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState s, Lua l) : base(s, l)
        {
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        int beginTop = -1;
        internal int readPos;

        internal LuaFunction(LuaState s, Lua l) : base(s, l)
        {
        }

        /// <summary>
        /// Only one call frame is kept in beginTop, so a second BeginPCall on the same function
        /// before EndPCall overwrites it; tolua keeps a stack of frames per function so that
        /// reentrant calls nest.
        /// </summary>
        public void BeginPCall()
        {
            state.Drain();
            state.lua.CheckStack(20);
            beginTop = state.lua.GetTop();
            PushSelf(state.lua);
        }

        public void Push(object o)
        {
            ToLua.PushValue(state, state.lua, o);
        }

        public void PushByteBuffer(byte[] buffer, int len)
        {
            state.lua.PushBuffer(len == buffer.Length ? buffer : buffer.AsSpan(0, len).ToArray());
        }

        public void PCall()
        {
            try
            {
                state.Call(state.lua.GetTop() - beginTop - 1, -1);
            }
            catch (LuaException)
            {
                beginTop = -1;
                throw;
            }
            readPos = beginTop + 1;
        }

        public void EndPCall()
        {
            if (beginTop >= 0)
            {
                state.lua.SetTop(beginTop);
                beginTop = -1;
            }
        }

        internal object CheckValue(Type t)
        {
            return ToLua.Check(state.lua, readPos++, t);
        }

        // Returns every result, read as ToLua.ToVarObject reads them.
        public object[] LazyCall(params object[] args)
        {
            BeginPCall();
            foreach (object a in args ?? new object[] { null })
            {
                Push(a);
            }
            PCall();
            object[] r = new object[state.lua.GetTop() - beginTop];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = ToLua.Get(state.lua, beginTop + 1 + i, typeof(object));
            }
            EndPCall();
            return r;
        }
    }

    // The target of a delegate built from a Lua function (DelegateFactory's X_Event classes derive
    // from the generic LuaAction/LuaFunc below, whose Call/CallWithSelf match the delegate).
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;
        public MethodInfo method;

        internal static readonly Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>> creators = new Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>>();

        public LuaDelegate(LuaFunction func, LuaTable self = null)
        {
            this.func = func;
            this.self = self;
        }

        protected object Run(Type ret, bool withSelf, params object[] args)
        {
            object r = null;
            if (func != null)
            {
                func.BeginPCall();
                if (withSelf)
                {
                    func.Push(self);
                }
                foreach (object a in args)
                {
                    func.Push(a);
                }
                func.PCall();
                r = ret == null || func.state.lua.IsNoneOrNil(func.readPos) ? null : func.CheckValue(ret);
                func.EndPCall();
            }
            return r ?? (ret != null && ret.IsValueType ? Activator.CreateInstance(ret) : null);
        }

        // One delegate per (type, function, self) while it is alive, so that `ev - fn` removes what
        // `ev + fn` added. Uses DelegateFactory's creator when registered, else the generic bases.
        public static Delegate Create(Type t, LuaFunction f, LuaTable self)
        {
            var key = (t, f.ptr, self == null ? IntPtr.Zero : self.ptr);
            if (f.state.delegates.TryGetValue(key, out WeakReference<Delegate> w) && w.TryGetTarget(out Delegate d))
            {
                return d;
            }
            d = creators.TryGetValue(t, out var create) ? create(f, self, self != null) : Build(t, f, self);
            f.state.delegates[key] = new WeakReference<Delegate>(d);
            return d;
        }

        // A delegate of type t that calls f (with self first when self is given), for any
        // delegate of up to four parameters (three with a result).
        public static Delegate Build(Type t, LuaFunction f, LuaTable self)
        {
            MethodInfo inv = t.GetMethod("Invoke");
            List<Type> ps = inv.GetParameters().Select(p => p.ParameterType).ToList();
            Type g = inv.ReturnType == typeof(void) ? Actions[ps.Count] : Funcs[ps.Count];
            if (inv.ReturnType != typeof(void))
            {
                ps.Add(inv.ReturnType);
            }
            g = g.IsGenericTypeDefinition ? g.MakeGenericType(ps.ToArray()) : g;
            LuaDelegate target = (LuaDelegate)Activator.CreateInstance(g, f, self);
            Delegate d = Delegate.CreateDelegate(t, target, self == null ? "Call" : "CallWithSelf");
            target.method = d.Method;
            return d;
        }

        static readonly Type[] Actions = { typeof(LuaAction), typeof(LuaAction<>), typeof(LuaAction<,>), typeof(LuaAction<,,>), typeof(LuaAction<,,,>) };
        static readonly Type[] Funcs = { typeof(LuaFunc<>), typeof(LuaFunc<,>), typeof(LuaFunc<,,>), typeof(LuaFunc<,,,>) };
    }

    // Base of DelegateFactory's X_Event classes: `new D(target.Call)` wraps the built delegate.
    public class LuaDelegate<D> : LuaDelegate where D : Delegate
    {
        public LuaDelegate(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public D Call => (D)Build(typeof(D), func, null);
        public D CallWithSelf => (D)Build(typeof(D), func, self);
    }

    public class LuaAction : LuaDelegate
    {
        public LuaAction(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public void Call() => Run(null, false);
        public void CallWithSelf() => Run(null, true);
    }

    public class LuaAction<T1> : LuaDelegate
    {
        public LuaAction(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public void Call(T1 a) => Run(null, false, a);
        public void CallWithSelf(T1 a) => Run(null, true, a);
    }

    public class LuaAction<T1, T2> : LuaDelegate
    {
        public LuaAction(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public void Call(T1 a, T2 b) => Run(null, false, a, b);
        public void CallWithSelf(T1 a, T2 b) => Run(null, true, a, b);
    }

    public class LuaAction<T1, T2, T3> : LuaDelegate
    {
        public LuaAction(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public void Call(T1 a, T2 b, T3 c) => Run(null, false, a, b, c);
        public void CallWithSelf(T1 a, T2 b, T3 c) => Run(null, true, a, b, c);
    }

    public class LuaAction<T1, T2, T3, T4> : LuaDelegate
    {
        public LuaAction(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public void Call(T1 a, T2 b, T3 c, T4 d) => Run(null, false, a, b, c, d);
        public void CallWithSelf(T1 a, T2 b, T3 c, T4 d) => Run(null, true, a, b, c, d);
    }

    public class LuaFunc<R> : LuaDelegate
    {
        public LuaFunc(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public R Call() => (R)Run(typeof(R), false);
        public R CallWithSelf() => (R)Run(typeof(R), true);
    }

    public class LuaFunc<T1, R> : LuaDelegate
    {
        public LuaFunc(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public R Call(T1 a) => (R)Run(typeof(R), false, a);
        public R CallWithSelf(T1 a) => (R)Run(typeof(R), true, a);
    }

    public class LuaFunc<T1, T2, R> : LuaDelegate
    {
        public LuaFunc(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public R Call(T1 a, T2 b) => (R)Run(typeof(R), false, a, b);
        public R CallWithSelf(T1 a, T2 b) => (R)Run(typeof(R), true, a, b);
    }

    public class LuaFunc<T1, T2, T3, R> : LuaDelegate
    {
        public LuaFunc(LuaFunction f, LuaTable s = null) : base(f, s) { }
        public R Call(T1 a, T2 b, T3 c) => (R)Run(typeof(R), false, a, b, c);
        public R CallWithSelf(T1 a, T2 b, T3 c) => (R)Run(typeof(R), true, a, b, c);
    }
}
