// Stand-in for the Unity engine (UnityEngine.UI graphics: Graphic, Image, RawImage, Text, CanvasScaler): written from src/'s calls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4 }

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
    public partial class Graphic
    {
        private static Material s_DefaultUI;
        private Material m_Material;
        private CanvasRenderer m_CanvasRenderer;

        // The running cross-fade of the CanvasRenderer colour (UGUI runs it as a coroutine).
        private bool m_Fading;
        private Color m_FadeFrom, m_FadeTo;
        private float m_FadeDuration, m_FadeElapsed;
        private bool m_FadeRGB, m_FadeAlpha, m_FadeUnscaled;

        /// <summary>
        /// The default here is a material with no shader, unlike Unity, which uses the canvas
        /// default UI material.
        /// </summary>
        public Material defaultMaterial => s_DefaultUI ??= new Material((Shader)null);

        public Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { m_Material = value; }
        }

        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform => transform as RectTransform;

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

        // Nothing rebuilds meshes here: the effects' ModifyMesh is called by whoever needs the vertices.
        public void SetVerticesDirty() { }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFade(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFade(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }

        private void CrossFade(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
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

    public partial class Image
    {
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize }

        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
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

        // Sets the canvas scale factor the way the scale mode asks, from the current screen size
        // (matching width or height on a log scale).
        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas)
            {
                return;
            }
            // ConstantPixelSize always gives 1 here, while Unity uses the scaler's own scaleFactor
            // setting. Only width-or-height matching is done, and Unity's Expand and Shrink match
            // modes and ConstantPhysicalSize mode are absent.
            float s = 1f;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0f && referenceResolution.y > 0f)
            {
                float lw = System.MathF.Log2(Screen.width / referenceResolution.x), lh = System.MathF.Log2(Screen.height / referenceResolution.y);
                s = Mathf.Pow(2f, Mathf.Lerp(lw, lh, matchWidthOrHeight));
            }
            canvas.scaleFactor = s;
            canvas.UpdateRootRect();
        }
    }

    /// <summary>
    /// No raycasting happens here, unlike Unity's GraphicRaycaster, which finds the graphics under
    /// a pointer.
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
    }

    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
    }
}
