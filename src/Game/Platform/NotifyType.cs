// Advertisement event ids.
using UnityBase.Event;

namespace Game.Platform
{
    /// <summary>
    /// Each member takes an EvtEnum id, so casting it to int gives that advertisement event's
    /// number.
    /// </summary>
    public enum NotifyType
    {
        AD_FAIL = EvtEnum.WATCH_ADVERTISEMENT_LOAD_FAILED,
        ERROR = EvtEnum.WATCH_ADVERTISEMENT_PLAY_FAILED,
        AD_START = EvtEnum.WATCH_ADVERTISEMENT_START,
        SHOW = EvtEnum.WATCH_ADVERTISEMENT_COMPLETED
    }
}
