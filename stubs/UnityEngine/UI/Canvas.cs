// Stand-in for the Unity engine (Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility): written from src/'s calls.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has a WorldSpace mode, which this stub lacks.
    /// </summary>
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1 }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        internal float scaleFactor = 1f;

        internal bool isRootCanvas
        {
            get
            {
                var p = transform.parent;
                return p == null || p.GetComponentInParent<Canvas>() == null;
            }
        }

        // A root canvas covers the screen in either mode: centred on it, its size the screen size divided by scaleFactor.
        internal override void EngineTick(float dt)
        {
            UpdateRootRect();
        }

        /// <summary>
        /// In Unity a ScreenSpaceCamera canvas sits in front of its camera at the plane distance;
        /// here every root canvas is placed at the screen centre in pixels, as an overlay canvas
        /// is.
        /// </summary>
        internal void UpdateRootRect()
        {
            if (!isRootCanvas)
            {
                return;
            }
            var rt = transform as RectTransform;
            float s = scaleFactor > 0f ? scaleFactor : 1f;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / s, Screen.height / s);
            rt.localScale = new Vector3(s, s, s);
            rt.rotation = Quaternion.identity;
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
    }

    /// <summary>
    /// Only a colour is kept here; unlike Unity's CanvasRenderer, no mesh or material is held or
    /// drawn.
    /// </summary>
    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
    }

    public sealed class RectTransformUtility
    {
        // Canvases sit in screen pixels (see Canvas), so the screen point is cast straight along z; the camera is not needed.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(denom) < 1e-6f)
            {
                return false;
            }
            float t = Vector3.Dot(rect.position - ray.origin, normal) / denom;
            if (t < 0f)
            {
                return false;
            }
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world))
            {
                localPoint = rect.InverseTransformPoint(world);
                return true;
            }
            return false;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);
        }
    }
}
