// Scene object event ids.
using UnityBase.Event;

namespace SceneBase.SceneObjects
{
    public static class SceneEvent
    {
        public const int MAIN_BODY_ATTACHED = EvtEnum.CS_GB_MAIN_BODY_ATTACHED;
    }
}
