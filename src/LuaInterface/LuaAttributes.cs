/*
 * Declares attribute types that have no logic of their own: most are empty markers,
 * MonoPInvokeCallbackAttribute takes a Type and keeps nothing, and LuaRenameAttribute carries one
 * public Name field.
 */
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class NoToLuaAttribute : Attribute
    {
    }

    public class UseDefinedAttribute : Attribute
    {
    }

    public class OverrideDefinedAttribute : Attribute
    {
    }

    public sealed class LuaByteBufferAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LuaRenameAttribute : Attribute
    {
        public string Name;
    }
}
