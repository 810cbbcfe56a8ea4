// Stand-in for the Unity engine (Object.Instantiate): clones a hierarchy and its components' serialized fields.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static Object Clone(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return CloneTree(go, parent);
            }
            if (original is Component c)
            {
                GameObject root = CloneTree(c.gameObject, parent);
                return root.m_Components[c.gameObject.m_Components.IndexOf(c)];
            }
            // Only a shallow copy is made, so lists, arrays and other reference fields stay shared
            // with the original, unlike Unity, which gives the clone its own copy of serialized
            // data.
            var copy = (Object)s_MemberwiseClone.Invoke(original, null);
            copy.m_Destroyed = false;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject root = Build(src, map, pairs);
            root.name = src.name + "(Clone)";
            Transform rt = root.transform;
            if (parent != null)
            {
                rt.SetParent(parent, false);
            }
            else if (src.transform.m_Parent != null)
            {
                rt.position = src.transform.position;
                rt.rotation = src.transform.rotation;
                rt.m_LocalScale = src.transform.LossyScale;
            }
            foreach ((Component s, Component d) in pairs)
            {
                CopyFields(s, d, map);
            }
            var all = new List<GameObject>();
            EngineLoop.Subtree(rt, all);
            foreach (GameObject g in all)
            {
                if (g.activeInHierarchy)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        EngineLoop.Awaken(c);
                    }
                }
            }
            return root;
        }

        static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            if (src.transform is RectTransform)
            {
                go.transform.ReplaceWithRect();
            }
            go.transform.CopyFrom(src.transform);
            map[src.transform] = go.transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).SetEnabledSilently(b.enabled);
                }
            }
            foreach (Transform child in src.transform.m_Children)
            {
                Build(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
            }
            return go;
        }

        static bool IsBase(Type t)
        {
            return t == null || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object);
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); !IsBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
#pragma warning restore SYSLIB0050
                    {
                        continue;
                    }
                    // The backing fields of public auto-properties are copied too, though Unity
                    // does not serialize them without [field: SerializeField]; a copied List is
                    // shared with the original rather than duplicated as in Unity, and a public
                    // field Unity cannot serialize, such as a Dictionary, is shared instead of
                    // keeping its initial value.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)) || IsPublicAutoProperty(t, f))
                    {
                        f.SetValue(dst, Remap(f.GetValue(src), map));
                    }
                }
            }
        }

        static bool IsPublicAutoProperty(Type t, FieldInfo f)
        {
            if (!f.Name.StartsWith("<") || !f.Name.EndsWith(">k__BackingField"))
            {
                return false;
            }
            PropertyInfo p = t.GetProperty(f.Name.Substring(1, f.Name.IndexOf('>') - 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return p != null && p.GetMethod != null && p.GetMethod.IsPublic;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o && map.TryGetValue(o, out Object m))
            {
                return m;
            }
            if (v is Object[] arr)
            {
                var copy = (Object[])arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    if (copy[i] is Object e && map.TryGetValue(e, out Object me))
                    {
                        copy[i] = me;
                    }
                }
                return copy;
            }
            return v;
        }
    }
}
