/*
 * Passes EvtEnum.BOX_COLLIDER_CLICK_HANDLE and this GameObject to GI.evtMgr.Event when the
 * object's collider is clicked, unless the pointer is over UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityBase.Event;

public class BoxColliderClickHandle : MonoBehaviour
{
    private void OnMouseDown()
    {
        // 解决点击盒子的时候，UI被穿透；再点击UI就会消失的问题
        if (!IsPointerOverUIObject ())
        {
            GI.evtMgr.Event(EvtEnum.BOX_COLLIDER_CLICK_HANDLE, transform.gameObject);
        }
    }

    private void OnMouseUp(){ }

    private bool IsPointerOverUIObject()
    {
        // Any selected UI element also counts as blocking, even when the pointer is elsewhere.
        return EventSystem.current.IsPointerOverGameObject() || (null != EventSystem.current.currentSelectedGameObject);
    }
}
