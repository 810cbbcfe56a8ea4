// Stand-in for the Unity engine (cameras, materials, renderers, textures, command buffers): written from src/'s calls.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's DepthTextureMode also has DepthNormals and MotionVectors, and its CameraClearFlags
    /// also has Depth and Nothing; these stubs define fewer values.
    /// </summary>
    public enum DepthTextureMode { None = 0, Depth = 1 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public partial class Camera
    {
        public delegate void CameraCallback(Camera cam);

        private static readonly Registry<Camera> s_all = new Registry<Camera>();

        public Camera()
        {
            s_all.Add(this);
        }

        internal override void EngineTick(float dt) => s_all.Add(this);

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var c in s_all.All())
                {
                    if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public DepthTextureMode depthTextureMode { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }

        private const float NearClipPlane = 0.3f;
        private int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        private int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        private float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

        private float HalfHeightAt1 => System.MathF.Tan(fieldOfView * 0.5f * System.MathF.PI / 180f);

        // Projects through the camera transform: x right, y up in pixels, z the depth along the view.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 d = position - transform.position;
            float lx = Vector3.Dot(d, r * new Vector3(1f, 0f, 0f));
            float ly = Vector3.Dot(d, r * new Vector3(0f, 1f, 0f));
            float lz = Vector3.Dot(d, r * new Vector3(0f, 0f, 1f));
            float halfH = orthographic ? orthographicSize : lz * HalfHeightAt1;
            if (halfH == 0f)
            {
                halfH = 1e-6f;
            }
            float nx = lx / (halfH * aspect), ny = ly / halfH;
            return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, lz);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 right = r * new Vector3(1f, 0f, 0f), up = r * new Vector3(0f, 1f, 0f), fwd = r * new Vector3(0f, 0f, 1f);
            float nx = pixelWidth > 0 ? position.x / pixelWidth * 2f - 1f : 0f;
            float ny = pixelHeight > 0 ? position.y / pixelHeight * 2f - 1f : 0f;
            if (orthographic)
            {
                Vector3 o = transform.position + right * (nx * orthographicSize * aspect) + up * (ny * orthographicSize) + fwd * NearClipPlane;
                return new Ray(o, fwd);
            }
            float h = HalfHeightAt1;
            Vector3 dir = right * (nx * h * aspect) + up * (ny * h) + fwd;
            return new Ray(transform.position + dir * NearClipPlane, dir);
        }

        // Renders one image: each enabled component with OnRenderImage(source, destination) gets a
        // screen-sized source and the target texture (null is the screen).
        public void Render()
        {
            // Unlike Unity, whose Render draws the scene through the camera, this stub draws
            // nothing. It only hands each OnRenderImage method a temporary of the camera's pixel
            // size, with the camera's target as destination, and then gives the temporary back.
            var src = RenderTexture.GetTemporary(pixelWidth, pixelHeight);
            foreach (var c in gameObject.GetComponents<Component>())
            {
                var m = c.GetType().GetMethod("OnRenderImage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(RenderTexture), typeof(RenderTexture) }, null);
                if (m != null && (!(c is Behaviour b) || b.enabled))
                {
                    m.Invoke(c, new object[] { src, targetTexture });
                }
            }
            RenderTexture.ReleaseTemporary(src);
        }
    }

    public partial class Material
    {
        private readonly Dictionary<string, object> m_props = new Dictionary<string, object>();

        public Material() { }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.m_props)
            {
                m_props[kv.Key] = kv.Value;
            }
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetFloat(string name, float value) => m_props[name] = value;
        public float GetFloat(string name) => m_props.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetColor(string name, Color value) => m_props[name] = value;
        private Color GetColor(string name) => m_props.TryGetValue(name, out var v) && v is Color c ? c : new Color(1f, 1f, 1f, 1f);
        public void SetVector(string name, Vector4 value) => m_props[name] = value;
        public void SetTexture(string name, Texture value) => m_props[name] = value;
    }

    public partial class Shader
    {
        /// <summary>
        /// Any name gives a new shader here, unlike Unity, where Find returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        /// <summary>
        /// Always true here, while Unity reports whether the shader can run on the current
        /// hardware.
        /// </summary>
        public bool isSupported => true;
    }

    public partial class Texture
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public partial class RenderTexture
    {
        // Temporaries handed out by GetTemporary and not yet given back, for tests to check.
        public static readonly List<RenderTexture> heldTemporaries = new List<RenderTexture>();

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0)
        {
            // Every call makes a new texture here, unlike Unity, which may hand back a pooled
            // temporary of the same size and format.
            var rt = new RenderTexture { width = width, height = height, name = "TempBuffer" };
            heldTemporaries.Add(rt);
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            heldTemporaries.Remove(temp);
            temp.releasedTemporary = true;
        }

        internal bool releasedTemporary;
    }

    public class Renderer : Component
    {
        private Material m_shared;
        private bool m_ownMaterial;

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get
            {
                if (m_shared == null)
                {
                    // With no material set, this stub makes and keeps an empty one, unlike Unity,
                    // which returns null.
                    m_shared = new Material();
                }
                return m_shared;
            }
            set
            {
                m_shared = value;
                m_ownMaterial = false;
            }
        }

        // The first access gives this renderer its own copy of the shared material, as in Unity.
        public Material material
        {
            get
            {
                if (!m_ownMaterial)
                {
                    m_shared = new Material(sharedMaterial);
                    m_ownMaterial = true;
                }
                return m_shared;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] m_points = new Vector3[0];

        public int positionCount
        {
            get { return m_points.Length; }
            set { System.Array.Resize(ref m_points, System.Math.Max(0, value)); }
        }

        public void SetVertexCount(int count) => positionCount = count;
        public void SetPosition(int index, Vector3 position) => m_points[index] = position;
        public Vector3 GetPosition(int index) => m_points[index];
    }

    public class ParticleSystem : Component
    {
    }

    public static class Graphics
    {
        // Every Blit and ExecuteCommandBuffer in call order, for tests to read.
        public static readonly List<GraphicsCall> calls = new List<GraphicsCall>();

        /// <summary>
        /// Nothing is copied here and the call is only recorded, while Unity draws source into dest
        /// through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat = null, int pass = -1)
        {
            calls.Add(new GraphicsCall("Blit", source, dest, mat, pass, null));
        }

        /// <summary>
        /// The buffer is recorded but its commands are not carried out, unlike Unity, which runs
        /// them at once.
        /// </summary>
        public static void ExecuteCommandBuffer(Rendering.CommandBuffer buffer)
        {
            calls.Add(new GraphicsCall("ExecuteCommandBuffer", null, null, null, -1, buffer));
        }
    }

    public sealed class GraphicsCall
    {
        public readonly string op;
        public readonly Texture source;
        public readonly RenderTexture dest;
        public readonly Material material;
        public readonly int pass;
        public readonly Rendering.CommandBuffer buffer;

        public GraphicsCall(string op, Texture source, RenderTexture dest, Material material, int pass, Rendering.CommandBuffer buffer)
        {
            this.op = op;
            this.source = source;
            this.dest = dest;
            this.material = material;
            this.pass = pass;
            this.buffer = buffer;
            sourceReleased = source is RenderTexture r && r.releasedTemporary;
        }

        // The source was a temporary already given back (its content is undefined in Unity).
        public readonly bool sourceReleased;
    }
}

namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
        // Recorded commands as (name, arguments), in order.
        public readonly List<(string op, object[] args)> commands = new List<(string op, object[] args)>();

        public void SetRenderTarget(Texture rt) => commands.Add(("SetRenderTarget", new object[] { rt }));
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor) => commands.Add(("ClearRenderTarget", new object[] { clearDepth, clearColor, backgroundColor }));
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex = 0, int shaderPass = -1) => commands.Add(("DrawRenderer", new object[] { renderer, material, submeshIndex, shaderPass }));

        // Nothing is held outside the recorded list.
        public void Release() { }
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum DefaultFormat { LDR, HDR }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public delegate void TimeEventHandler(VideoPlayer source, double seconds);
    }
}
