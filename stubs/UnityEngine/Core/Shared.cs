// Stand-in for the Unity engine: types that several parts of the stand-in name. Each is partial; its owner adds the members.
namespace UnityEngine
{
    public partial class Material : Object { }
    public partial class Shader : Object { }
    public partial class Texture : Object { }
    public partial class Texture2D : Texture { }
    public partial class RenderTexture : Texture { }
    public partial class Sprite : Object { }
    public partial class Font : Object { }
    public partial class Mesh : Object { }
    public partial class AudioClip : Object { }
    public partial class Camera : Behaviour { }
    public partial class ScriptableObject : Object { }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public partial class Graphic : UnityEngine.EventSystems.UIBehaviour { }
    public partial class MaskableGraphic : Graphic { }
    public partial class Image : MaskableGraphic
    {
        public float fillAmount { get; set; } = 1f;
    }
}

// A namespace that src imports and uses nothing of; a namespace needs a type to reach another assembly.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
