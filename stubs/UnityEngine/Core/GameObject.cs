// Stand-in for the Unity engine (GameObject): written from src/'s calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Any int is kept as the layer here, while Unity accepts only layers 0 to 31 and reports an
    /// error for any other value.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true, m_DontDestroy, m_IsAsset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = EngineLoop.buildingAsset > 0;
            Attach(new Transform());
            if (!m_IsAsset)
            {
                EngineLoop.Register(this);
            }
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get; internal set; }
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as the tag here, while Unity rejects, with an error, a tag that
        /// is not defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    if (!t.gameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return !m_Destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            var before = EngineLoop.CaptureActive(this);
            m_ActiveSelf = value;
            EngineLoop.ApplyActiveChanges(before);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                m_Components.Insert(0, t);
                transform = t;
            }
            else
            {
                m_Components.Add(c);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (m_Destroyed)
            {
                return null;
            }
            if (type == typeof(RectTransform))
            {
                return transform as RectTransform ?? transform.ReplaceWithRect();
            }
            if (type.GetCustomAttribute<DisallowMultipleComponent>(true) != null && GetComponent(type) != null)
            {
                Debug.LogWarning("Can't add component '" + type.Name + "' to " + name + " because it already has one.");
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && !m_IsAsset)
            {
                EngineLoop.Awaken(c);
            }
            return c;
        }

        Component First(Func<Component, bool> match)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && match(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>() { return First(c => c is T) is T t ? t : default; }
        public Component GetComponent(Type type) { return First(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return First(c => c.GetType().Name == type || c.GetType().FullName == type); }

        void AddComponentsTo<T>(List<T> list)
        {
            foreach (Component c in m_Components)
            {
                if (c is T x && !c.m_Destroyed)
                {
                    list.Add(x);
                }
            }
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            AddComponentsTo(list);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_Parent)
            {
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            t.gameObject.AddComponentsTo(list);
            foreach (Transform child in t.m_Children)
            {
                Collect(child, includeInactive, list);
            }
        }

        /// <summary>
        /// The whole argument is compared with each object's name here, so "a/b" never matches,
        /// while Unity walks a name that contains '/' as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
