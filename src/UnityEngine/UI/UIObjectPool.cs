// Stack pool behind UIListPool.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Adds nothing to ObjectPool; both actions go straight to its constructor.
    /// </summary>
    public class UIObjectPool<T> : ObjectPool<T> where T : new()
    {
        public UIObjectPool(UnityAction<T> actionOnGet, UnityAction<T> actionOnRelease) : base(actionOnGet, actionOnRelease)
        {
        }
    }
}
