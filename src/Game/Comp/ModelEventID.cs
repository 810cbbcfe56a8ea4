// Model event ids.
using UnityBase.Event;

namespace model
{
    public static class ModelEventID
    {
        /// <summary>
        /// Same EvtEnum value as AnimationEvent.MainBodyAttached, so both names mean one event.
        /// </summary>
        public const int OnMainBodyAttached = EvtEnum.CS_GB_MAIN_BODY_ATTACHED;
    }
}
