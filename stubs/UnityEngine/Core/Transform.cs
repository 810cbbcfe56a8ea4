// Stand-in for the Unity engine (Transform, RectTransform): written from src/'s calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        internal virtual Vector3 GetLP() { return m_LocalPosition; }
        internal virtual void SetLP(Vector3 v) { m_LocalPosition = v; }

        public Vector3 localPosition { get => GetLP(); set => SetLP(value); }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => m_Parent == null ? GetLP() : m_Parent.ToWorld(GetLP());
            set => SetLP(m_Parent == null ? value : m_Parent.ToLocal(value));
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Vector3 o = ToWorld(Vector3.zero);
                return new Matrix4x4(ToWorld(Vector3.right) - o, ToWorld(Vector3.up) - o, ToWorld(Vector3.forward) - o, o);
            }
        }

        static Vector3 Div(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        internal Vector3 LossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.LossyScale, m_LocalScale);

        internal Vector3 ToWorld(Vector3 p)
        {
            Vector3 w = GetLP() + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? w : m_Parent.ToWorld(w);
        }

        internal Vector3 ToLocal(Vector3 w)
        {
            Vector3 p = m_Parent == null ? w : m_Parent.ToLocal(w);
            return Div(Quaternion.Inverse(m_LocalRotation) * (p - GetLP()), m_LocalScale);
        }

        public Vector3 InverseTransformPoint(Vector3 p) { return ToLocal(p); }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        /// <summary>
        /// A RectTransform is reparented silently here, while Unity logs a warning there that
        /// suggests SetParent with worldPositionStays false.
        /// </summary>
        public Transform parent { get => m_Parent; set => SetParent(value, true); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent)
            {
                return;
            }
            Vector3 pos = position, scale = LossyScale;
            Quaternion rot = rotation;
            var before = EngineLoop.CaptureActive(gameObject);
            m_Parent?.m_Children.Remove(this);
            m_Parent = p == null ? null : p;
            m_Parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                m_LocalScale = m_Parent == null ? scale : Div(scale, m_Parent.LossyScale);
            }
            EngineLoop.ApplyActiveChanges(before);
        }

        public int childCount => m_Children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, while Unity
        /// throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return m_Children[index]; }

        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in cur.m_Children)
                {
                    if (c.name == part)
                    {
                        found = c;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                cur = found;
            }
            return cur;
        }

        /// <summary>
        /// A root transform always gives 0 here, while Unity gives its position among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void SetSiblingIndex(int index)
        {
            // A root transform is left unchanged here, while Unity reorders it among the scene's
            // root objects.
            if (m_Parent == null)
            {
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(index < 0 ? 0 : index > list.Count ? list.Count : index, this);
        }

        internal virtual void CopyFrom(Transform src)
        {
            m_LocalPosition = src.m_LocalPosition;
            m_LocalRotation = src.m_LocalRotation;
            m_LocalScale = src.m_LocalScale;
        }

        internal RectTransform ReplaceWithRect()
        {
            var rt = new RectTransform();
            GameObject go = gameObject;
            rt.gameObject = go;
            rt.m_Parent = m_Parent;
            if (m_Parent != null)
            {
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = rt;
            }
            rt.m_Children = m_Children;
            foreach (Transform c in m_Children)
            {
                c.m_Parent = rt;
            }
            rt.m_LocalRotation = m_LocalRotation;
            rt.m_LocalScale = m_LocalScale;
            rt.SetLP(m_LocalPosition);
            go.m_Components[0] = rt;
            go.transform = rt;
            m_Children = new List<Transform>();
            m_Parent = null;
            m_Destroyed = true;
            return rt;
        }
    }

    public sealed class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f), m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100, 100), m_AnchoredPosition;

        public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
        public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }
        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }

        public Vector2 offsetMin
        {
            get => new Vector2(m_AnchoredPosition.x - m_SizeDelta.x * m_Pivot.x, m_AnchoredPosition.y - m_SizeDelta.y * m_Pivot.y);
            set
            {
                Vector2 o = offsetMin;
                float dx = value.x - o.x, dy = value.y - o.y;
                m_SizeDelta = new Vector2(m_SizeDelta.x - dx, m_SizeDelta.y - dy);
                m_AnchoredPosition = new Vector2(m_AnchoredPosition.x + dx * (1f - m_Pivot.x), m_AnchoredPosition.y + dy * (1f - m_Pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get => new Vector2(m_AnchoredPosition.x + m_SizeDelta.x * (1f - m_Pivot.x), m_AnchoredPosition.y + m_SizeDelta.y * (1f - m_Pivot.y));
            set
            {
                Vector2 o = offsetMax;
                float dx = value.x - o.x, dy = value.y - o.y;
                m_SizeDelta = new Vector2(m_SizeDelta.x + dx, m_SizeDelta.y + dy);
                m_AnchoredPosition = new Vector2(m_AnchoredPosition.x + dx * m_Pivot.x, m_AnchoredPosition.y + dy * m_Pivot.y);
            }
        }

        public Rect rect
        {
            get
            {
                float w = m_SizeDelta.x, h = m_SizeDelta.y;
                if (m_Parent is RectTransform p)
                {
                    Rect r = p.rect;
                    w += (m_AnchorMax.x - m_AnchorMin.x) * r.width;
                    h += (m_AnchorMax.y - m_AnchorMin.y) * r.height;
                }
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        Vector2 AnchorReference()
        {
            if (!(m_Parent is RectTransform p))
            {
                return new Vector2(0, 0);
            }
            Rect r = p.rect;
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(r.x + ax * r.width, r.y + ay * r.height);
        }

        internal override Vector3 GetLP()
        {
            Vector2 a = AnchorReference();
            return new Vector3(a.x + m_AnchoredPosition.x, a.y + m_AnchoredPosition.y, m_LocalPosition.z);
        }

        internal override void SetLP(Vector3 v)
        {
            Vector2 a = AnchorReference();
            m_AnchoredPosition = new Vector2(v.x - a.x, v.y - a.y);
            m_LocalPosition = new Vector3(0, 0, v.z);
        }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            if (src is RectTransform r)
            {
                m_AnchorMin = r.m_AnchorMin;
                m_AnchorMax = r.m_AnchorMax;
                m_Pivot = r.m_Pivot;
                m_SizeDelta = r.m_SizeDelta;
                m_AnchoredPosition = r.m_AnchoredPosition;
            }
        }
    }
}
