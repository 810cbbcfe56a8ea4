// Stand-in for the Unity engine (UnityEngine.UI graphics: Graphic, Image, RawImage, Text, CanvasScaler): written from src/'s calls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public partial class Graphic : ICanvasElement
    {
        private static Material s_DefaultUI;
        protected Material m_Material;
        private Color m_Color = Color.white;
        private CanvasRenderer m_CanvasRenderer;

        // The running cross-fade of the CanvasRenderer colour (UGUI runs it as a coroutine).
        private bool m_Fading;
        private Color m_FadeFrom, m_FadeTo;
        private float m_FadeDuration, m_FadeElapsed;
        private bool m_FadeRGB, m_FadeAlpha, m_FadeUnscaled;

        public static Material defaultGraphicMaterial => s_DefaultUI ??= new Material((Shader)null);
        public virtual Material defaultMaterial => defaultGraphicMaterial;

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value)
                {
                    return;
                }
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public virtual Material materialForRendering => material;
        public virtual Texture mainTexture => null;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value)
                {
                    return;
                }
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                    {
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                    }
                }
                return m_CanvasRenderer;
            }
        }

        // Dirty flags: nothing rebuilds here, they only record that a rebuild was asked for.
        public bool verticesDirty { get; private set; }
        public bool materialDirty { get; private set; }
        public bool layoutDirty { get; private set; }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty() { layoutDirty = true; }
        public virtual void SetVerticesDirty() { verticesDirty = true; }
        public virtual void SetMaterialDirty() { materialDirty = true; }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.PreRender)
            {
                verticesDirty = false;
                materialDirty = false;
            }
        }

        public virtual void LayoutComplete() { layoutDirty = false; }
        public virtual void GraphicUpdateComplete() { }
        public virtual void SetNativeSize() { }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha)
            {
                return;
            }
            Color current = canvasRenderer.GetColor();
            if (current.Equals(targetColor))
            {
                m_Fading = false;
                return;
            }
            m_FadeFrom = current;
            m_FadeTo = targetColor;
            m_FadeDuration = duration;
            m_FadeElapsed = 0f;
            m_FadeRGB = useRGB;
            m_FadeAlpha = useAlpha;
            m_FadeUnscaled = ignoreTimeScale;
            m_Fading = true;
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                StepFade(1f);
            }
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }

        private void StepFade(float t)
        {
            Color c = Color.Lerp(m_FadeFrom, m_FadeTo, t);
            Color set = m_FadeFrom;
            if (m_FadeRGB)
            {
                set.r = c.r;
                set.g = c.g;
                set.b = c.b;
            }
            if (m_FadeAlpha)
            {
                set.a = c.a;
            }
            canvasRenderer.SetColor(set);
            if (t >= 1f)
            {
                m_Fading = false;
            }
        }

        internal override void EngineTick(float dt)
        {
            if (!m_Fading)
            {
                return;
            }
            m_FadeElapsed += m_FadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            StepFade(m_FadeDuration > 0f ? Mathf.Clamp01(m_FadeElapsed / m_FadeDuration) : 1f);
        }
    }

    public partial class MaskableGraphic
    {
        public bool maskable { get; set; } = true;
    }

    public partial class Image
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                {
                    return;
                }
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public override Texture mainTexture => m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value)
                {
                    return;
                }
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set
            {
                if (m_UVRect == value)
                {
                    return;
                }
                m_UVRect = value;
                SetVerticesDirty();
            }
        }
    }

    public class Text : MaskableGraphic
    {
        protected string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? string.Empty;
                if (m_Text == v)
                {
                    return;
                }
                m_Text = v;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public bool supportRichText { get; set; } = true;
        public float lineSpacing { get; set; } = 1f;
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        public ScaleMode uiScaleMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            Handle();
        }

        protected virtual void Update()
        {
            Handle();
        }

        // Sets the canvas scale factor the way the scale mode asks, from the current screen size.
        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace)
            {
                return;
            }
            float s = scaleFactor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0f && referenceResolution.y > 0f)
            {
                float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.Expand: s = Mathf.Min(w, h); break;
                    case ScreenMatchMode.Shrink: s = Mathf.Max(w, h); break;
                    default:
                        float lw = System.MathF.Log2(w), lh = System.MathF.Log2(h);
                        s = Mathf.Pow(2f, Mathf.Lerp(lw, lh, matchWidthOrHeight));
                        break;
                }
            }
            canvas.scaleFactor = s;
            canvas.UpdateRootRect();
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        public bool ignoreReversedGraphics { get; set; } = true;
    }

    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public OnValidateInput onValidateInput { get; set; }
    }
}
