/*
 * Defines a callback type that takes an argument object and a TimerHandler.
 */
namespace UnityBase.Timer
{
    public delegate void OnTimerEvent(object args, TimerHandler timer);
}
