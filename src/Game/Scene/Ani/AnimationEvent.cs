// Animation event ids, shadowing UnityEngine.AnimationEvent in Game.Scene.Ani.
using UnityBase.Event;

namespace Game.Scene.Ani
{
    /// <summary>
    /// Each constant is an EvtEnum value, usable wherever an int event id is expected.
    /// </summary>
    public static class AnimationEvent
    {
        /// <summary>
        /// Same value as ModelEventID.OnMainBodyAttached.
        /// </summary>
        public const int MainBodyAttached = EvtEnum.CS_GB_MAIN_BODY_ATTACHED;
        public const int AnimationStart = EvtEnum.CS_GB_ANIMATION_START;
        public const int AnimationEnd = EvtEnum.CS_GB_ANIMATION_END;
        public const int AnimationNameNotExist = EvtEnum.CS_GB_ANIMATION_CHIP_NULL;
        public const int AnimationChange = EvtEnum.CS_GB_ANIMATION_CHANGE;
    }
}
