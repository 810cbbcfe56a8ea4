// Stand-in for tolua's ToLua stack helpers, TypeChecker and the Traits classes: written from src/'s calls.
using System;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    // Numbers, strings, booleans, byte[] (as Lua strings), Lua functions and tables cross as Lua
    // values; arrays as 1-based Lua tables; Vector2/3/4, Quaternion and Color as {x,y,z[,w]} /
    // {r,g,b,a} tables (with the global Lua class of that name as metatable when one exists); every
    // other object as userdata whose metatable is its (nearest registered) class table.
    public static class ToLua
    {
        public static void Push(IntPtr L, object o)
        {
            LuaState s = LuaState.Get(L, out Lua l);
            PushValue(s, l, o);
        }

        public static void PushObject(IntPtr L, object o)
        {
            Push(L, o);
        }

        public static void PushSealed<T>(IntPtr L, T o)
        {
            Push(L, o);
        }

        internal static void PushValue(LuaState s, Lua l, object o)
        {
            switch (o)
            {
                case null:
                case UnityEngine.Object u when u == null:
                    l.PushNil();
                    break;
                case string str:
                    LuaState.PushStr(l, str);
                    break;
                case bool b:
                    l.PushBoolean(b);
                    break;
                case float or double:
                    l.PushNumber(Convert.ToDouble(o));
                    break;
                // These integers, like long and ulong below, become plain Lua 5.4 integers; tolua
                // pushes long and ulong as its own int64 and uint64 userdata.
                case sbyte or byte or short or ushort or int or uint or long or char:
                    l.PushInteger(Convert.ToInt64(o));
                    break;
                case ulong ul:
                    l.PushInteger((long)ul);
                    break;
                case byte[] bytes:
                    l.PushBuffer(bytes);
                    break;
                case LuaBaseRef r:
                    r.PushSelf(l);
                    break;
                case Vector2 v:
                    PushFields(l, "Vector2", "x", v.x, "y", v.y);
                    break;
                case Vector3 v:
                    PushFields(l, "Vector3", "x", v.x, "y", v.y, "z", v.z);
                    break;
                case Vector4 v:
                    PushFields(l, "Vector4", "x", v.x, "y", v.y, "z", v.z, "w", v.w);
                    break;
                case Quaternion q:
                    PushFields(l, "Quaternion", "x", q.x, "y", q.y, "z", q.z, "w", q.w);
                    break;
                case Color c:
                    PushFields(l, "Color", "r", c.r, "g", c.g, "b", c.b, "a", c.a);
                    break;
                // tolua pushes an array as userdata indexed from zero, so writes from Lua reach
                // the C# array; this table is a copy, and writes to it never reach C#.
                case Array a:
                    l.CreateTable(a.Length, 0);
                    for (int i = 0; i < a.Length; i++)
                    {
                        PushValue(s, l, a.GetValue(i));
                        l.RawSetInteger(-2, i + 1);
                    }
                    break;
                default:
                    s.PushObj(l, o);
                    break;
            }
        }

        static void PushFields(Lua l, string cls, params object[] kv)
        {
            l.CreateTable(0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                LuaState.PushStr(l, (string)kv[i]);
                l.PushNumber((float)kv[i + 1]);
                l.RawSet(-3);
            }
            l.PushGlobalTable();
            LuaState.PushStr(l, cls);
            l.RawGet(-2);
            l.Remove(-2);
            if (l.IsTable(-1))
            {
                l.SetMetaTable(-2);
            }
            else
            {
                l.Pop(1);
            }
        }

        static float Field(Lua l, int t, string k)
        {
            LuaState.PushStr(l, k);
            l.RawGet(t);
            float f = (float)l.ToNumber(-1);
            l.Pop(1);
            return f;
        }

        static object ReadMath(Lua l, int i, Type t)
        {
            i = l.AbsIndex(i);
            if (t == typeof(Vector2)) return new Vector2(Field(l, i, "x"), Field(l, i, "y"));
            if (t == typeof(Vector3)) return new Vector3(Field(l, i, "x"), Field(l, i, "y"), Field(l, i, "z"));
            if (t == typeof(Vector4)) return new Vector4(Field(l, i, "x"), Field(l, i, "y"), Field(l, i, "z"), Field(l, i, "w"));
            if (t == typeof(Quaternion)) return new Quaternion(Field(l, i, "x"), Field(l, i, "y"), Field(l, i, "z"), Field(l, i, "w"));
            return new Color(Field(l, i, "r"), Field(l, i, "g"), Field(l, i, "b"), Field(l, i, "a"));
        }

        static bool IsMath(Type t)
        {
            return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color);
        }

        static bool IsNumeric(Type t)
        {
            return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr);
        }

        // Whether the value at i can be read as t (tolua's CheckType).
        internal static bool Match(Lua l, int i, Type t)
        {
            if (t == typeof(object))
            {
                return true;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (l.Type(i))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !t.IsValueType || u != t;
                case LuaType.Number:
                    return IsNumeric(u) || u.IsEnum;
                case LuaType.Boolean:
                    return u == typeof(bool);
                case LuaType.String:
                    return u == typeof(string) || u == typeof(byte[]);
                case LuaType.Function:
                    return u == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(u);
                case LuaType.Table:
                    return u == typeof(LuaTable) || u.IsArray || IsMath(u) || u == typeof(Type) && ClassType(l, i) != null;
                case LuaType.UserData:
                    return u.IsInstanceOfType(ToObject(l.Handle, i));
                default:
                    return false;
            }
        }

        // Reads the value at i as t; the caller has checked Match.
        internal static object Get(Lua l, int i, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            LuaState s = LuaState.Get(l.Handle, out l);
            switch (l.Type(i))
            {
                case LuaType.Number:
                    if (u == typeof(object) || u == typeof(double)) return l.ToNumber(i);
                    if (u == typeof(float)) return (float)l.ToNumber(i);
                    long n = l.IsInteger(i) ? l.ToInteger(i) : (long)l.ToNumber(i);
                    return u.IsEnum ? Enum.ToObject(u, n) : Convert.ChangeType(n, u);
                case LuaType.Boolean:
                    return l.ToBoolean(i);
                case LuaType.String:
                    return u == typeof(byte[]) ? l.ToBuffer(i, false) : LuaState.ToStr(l, i);
                case LuaType.Function:
                    l.PushCopy(i);
                    LuaFunction f = new LuaFunction(s, l);
                    return u == typeof(LuaFunction) || u == typeof(object) ? f : LuaDelegate.Create(u, f, null);
                case LuaType.Table:
                    if (IsMath(u)) return ReadMath(l, i, u);
                    if (u == typeof(Type)) return ClassType(l, i);
                    if (u.IsArray) return ReadArray(l, i, u.GetElementType());
                    l.PushCopy(i);
                    return new LuaTable(s, l);
                case LuaType.UserData:
                    return s.ToObj(l, i);
                default:
                    return null;
            }
        }

        static Array ReadArray(Lua l, int i, Type e)
        {
            i = l.AbsIndex(i);
            Array a = Array.CreateInstance(e, (int)l.RawLen(i));
            for (int k = 0; k < a.Length; k++)
            {
                l.RawGetInteger(i, k + 1);
                a.SetValue(Check(l, -1, e), k);
                l.Pop(1);
            }
            return a;
        }

        static Type ClassType(Lua l, int i)
        {
            LuaState.PushStr(l, ".type");
            l.RawGet(i < 0 ? i - 1 : i);
            Type t = ToObject(l.Handle, -1) as Type;
            l.Pop(1);
            return t;
        }

        internal static object Check(Lua l, int i, Type t)
        {
            if (!Match(l, i, t))
            {
                throw ArgError(l, i, t.FullName);
            }
            return Get(l, i, t);
        }

        internal static LuaException ArgError(Lua l, int i, string expected)
        {
            object o = l.Type(i) == LuaType.UserData ? ToObject(l.Handle, i) : null;
            string got = o != null ? o.GetType().FullName : l.TypeName(l.Type(i));
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", i, expected, got));
        }

        public static object ToObject(IntPtr L, int i)
        {
            LuaState s = LuaState.Get(L, out Lua l);
            return s.ToObj(l, i);
        }

        /// <summary>
        /// A table comes back as a LuaTable even when it holds a Vector3, Quaternion or Color;
        /// tolua's ToVarObject turns such value-type tables back into the struct.
        /// </summary>
        public static object ToVarObject(IntPtr L, int i)
        {
            LuaState.Get(L, out Lua l);
            return Get(l, i, typeof(object));
        }

        public static object[] ToParamsObject(IntPtr L, int pos, int count)
        {
            object[] r = new object[Math.Max(count, 0)];
            for (int k = 0; k < r.Length; k++)
            {
                r[k] = ToVarObject(L, pos + k);
            }
            return r;
        }

        public static string ToString(IntPtr L, int i)
        {
            LuaState.Get(L, out Lua l);
            return l.IsString(i) ? LuaState.ToStr(l, i) : null;
        }

        public static string CheckString(IntPtr L, int i)
        {
            LuaState.Get(L, out Lua l);
            if (l.IsNoneOrNil(i) || l.IsString(i))
            {
                return ToString(L, i);
            }
            throw ArgError(l, i, "string");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static object CheckObject(IntPtr L, int i, Type t)
        {
            LuaState.Get(L, out Lua l);
            return Check(l, i, t);
        }

        public static object CheckObject<T>(IntPtr L, int i)
        {
            return CheckObject(L, i, typeof(T));
        }

        public static T? CheckNullable<T>(IntPtr L, int i) where T : struct
        {
            return (T?)CheckObject(L, i, typeof(T?));
        }

        public static string[] CheckStringArray(IntPtr L, int i)
        {
            return (string[])CheckObject(L, i, typeof(string[]));
        }

        public static T[] CheckStructArray<T>(IntPtr L, int i)
        {
            return (T[])CheckObject(L, i, typeof(T[]));
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int i)
        {
            return (T[])CheckObject(L, i, typeof(T[]));
        }

        public static byte[] CheckByteBuffer(IntPtr L, int i)
        {
            return (byte[])CheckObject(L, i, typeof(byte[]));
        }

        // Accepts a System.Type userdata or a registered class table.
        public static Type CheckMonoType(IntPtr L, int i)
        {
            return (Type)CheckObject(L, i, typeof(Type));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int i)
        {
            return (LuaFunction)CheckObject(L, i, typeof(LuaFunction));
        }

        public static LuaTable CheckLuaTable(IntPtr L, int i)
        {
            return (LuaTable)CheckObject(L, i, typeof(LuaTable));
        }

        public static T CheckDelegate<T>(IntPtr L, int i) where T : Delegate
        {
            return (T)CheckObject(L, i, typeof(T));
        }

        public static Vector2 ToVector2(IntPtr L, int i)
        {
            return To<Vector2>(L, i);
        }

        public static Vector3 ToVector3(IntPtr L, int i)
        {
            return To<Vector3>(L, i);
        }

        public static Color ToColor(IntPtr L, int i)
        {
            return To<Color>(L, i);
        }

        static T To<T>(IntPtr L, int i)
        {
            LuaState.Get(L, out Lua l);
            return Match(l, i, typeof(T)) && !l.IsNil(i) ? (T)Get(l, i, typeof(T)) : default(T);
        }

        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
            return 1;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckType(Type t, IntPtr L, int pos)
        {
            LuaState.Get(L, out Lua l);
            return ToLua.Match(l, pos, t);
        }

        public static bool CheckDelegateType(Type t, IntPtr L, int pos)
        {
            return CheckType(t, L, pos);
        }

        public static bool CheckEnumType(Type t, IntPtr L, int pos)
        {
            LuaState.Get(L, out Lua l);
            return l.Type(pos) == LuaType.UserData && CheckType(t, L, pos);
        }

        public static bool CheckTypes<T1>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos);
        }

        public static bool CheckTypes<T1, T2>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos) && TypeTraits<T2>.Check(L, pos + 1);
        }

        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos)
        {
            return CheckTypes<T1, T2>(L, pos) && TypeTraits<T3>.Check(L, pos + 2);
        }
    }

    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);

        public static void Init(Func<IntPtr, int, bool> check)
        {
            if (check != null)
            {
                Check = check;
            }
        }
    }

    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push = (L, v) => ToLua.Push(L, v);
        public static Func<IntPtr, int, T> Check = (L, pos) => (T)ToLua.CheckObject(L, pos, typeof(T));
        public static Func<IntPtr, int, T> To = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos) ? (T)ToLua.ToVarObject(L, pos) : default(T);
    }

    public static class DelegateTraits<T> where T : Delegate
    {
        // Receives src's DelegateFactory.DelegateCreate(LuaFunction, LuaTable, bool).
        public static void Init(Delegate create)
        {
            LuaDelegate.creators[typeof(T)] = (Func<LuaFunction, LuaTable, bool, Delegate>)Delegate.CreateDelegate(
                typeof(Func<LuaFunction, LuaTable, bool, Delegate>), create.Target, create.Method);
        }

        public static Delegate Create(LuaFunction func)
        {
            return LuaDelegate.Create(typeof(T), func, null);
        }

        public static Delegate Create(LuaFunction func, LuaTable self)
        {
            return LuaDelegate.Create(typeof(T), func, self);
        }
    }
}
