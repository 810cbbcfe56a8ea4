// Project type (scene object event ids): written from src/'s calls.
using UnityBase.Event;

namespace SceneBase.SceneObjects
{
    public static class SceneEvent
    {
        public const int MAIN_BODY_ATTACHED = EvtEnum.CS_GB_MAIN_BODY_ATTACHED;
    }
}
