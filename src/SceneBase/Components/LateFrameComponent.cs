// Late-frame scene component.
using UnityBase.Timer;

namespace SceneBase.Components
{
    /// <summary>
    /// Changes only registration: ticks go through GI.soMgr's late-update list with the inherited
    /// frameRate and priority, and UnRegister takes the key Register returned.
    /// </summary>
    public class LateFrameComponent : TickComponent
    {
        protected override object Register(OnTimerEvent method)
        {
            return GI.soMgr.RegisterLateUpdate(frameRate, method, priority);
        }

        protected override void UnRegister(object key)
        {
            GI.soMgr.UnRegisterLateUpdate(key);
        }
    }
}
