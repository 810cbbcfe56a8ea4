// Project type (scene object event ids): written from src/'s calls.
namespace SceneBase.SceneObjects
{
    public static class SceneEvent
    {
        public const int MAIN_BODY_ATTACHED = 1001;
    }
}
