// EventTrigger raising C# events with the object.
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.Comp
{
    /// <summary>
    /// Each override forwards the event system's call to the matching C# event, passing this
    /// component's own gameObject first so one handler can serve many objects and tell them apart.
    /// None of the overrides calls the base method, so entries in the inherited triggers list are
    /// not run; the C# events are the only receivers, and with no subscriber the ?. invoke does
    /// nothing.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        /// <summary>
        /// Three delegate shapes follow the three event data types: pointer data carries position
        /// and button, base data has no pointer or axis fields, and axis data carries the move
        /// direction.
        /// </summary>
        public delegate void PointerEventDelegate(GameObject go, PointerEventData eventData);
        public delegate void BaseEventDelegate(GameObject go, BaseEventData eventData);
        public delegate void AxisEventDelegate(GameObject go, AxisEventData eventData);

        public event PointerEventDelegate onPointerEnter;
        public event PointerEventDelegate onPointerExit;
        public event PointerEventDelegate onPointerDown;
        public event PointerEventDelegate onPointerUp;
        public event PointerEventDelegate onPointerClick;
        public event PointerEventDelegate onInitializePotentialDrag;
        public event PointerEventDelegate onBeginDrag;
        public event PointerEventDelegate onDrag;
        public event PointerEventDelegate onEndDrag;
        public event PointerEventDelegate onDrop;
        public event PointerEventDelegate onScroll;
        public event BaseEventDelegate onUpdateSelected;
        public event BaseEventDelegate onSelect;
        public event BaseEventDelegate onDeselect;
        public event BaseEventDelegate onSubmit;
        public event BaseEventDelegate onCancel;
        public event AxisEventDelegate onMove;

        /// <summary>
        /// Returns the listener already on go or adds one, so repeated calls share one component
        /// and its subscribers instead of stacking copies; a null go throws at GetComponent.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            onPointerEnter?.Invoke(gameObject, eventData);
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            onPointerExit?.Invoke(gameObject, eventData);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            onPointerDown?.Invoke(gameObject, eventData);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            onPointerUp?.Invoke(gameObject, eventData);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            onPointerClick?.Invoke(gameObject, eventData);
        }

        /// <summary>
        /// Raised on press when a drag handler is found, before the drag threshold is crossed;
        /// onBeginDrag follows only once the pointer has moved far enough.
        /// </summary>
        public override void OnInitializePotentialDrag(PointerEventData eventData)
        {
            onInitializePotentialDrag?.Invoke(gameObject, eventData);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            onBeginDrag?.Invoke(gameObject, eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            onDrag?.Invoke(gameObject, eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            onEndDrag?.Invoke(gameObject, eventData);
        }

        public override void OnDrop(PointerEventData eventData)
        {
            onDrop?.Invoke(gameObject, eventData);
        }

        public override void OnScroll(PointerEventData eventData)
        {
            onScroll?.Invoke(gameObject, eventData);
        }

        /// <summary>
        /// The input module sends this every frame to the selected object, so these handlers run
        /// once per frame while it stays selected.
        /// </summary>
        public override void OnUpdateSelected(BaseEventData eventData)
        {
            onUpdateSelected?.Invoke(gameObject, eventData);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            onSelect?.Invoke(gameObject, eventData);
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            onDeselect?.Invoke(gameObject, eventData);
        }

        /// <summary>
        /// Sent on navigation input while this object is selected; eventData.moveDir holds the
        /// direction.
        /// </summary>
        public override void OnMove(AxisEventData eventData)
        {
            onMove?.Invoke(gameObject, eventData);
        }

        /// <summary>
        /// Submit and cancel input reach only the currently selected object.
        /// </summary>
        public override void OnSubmit(BaseEventData eventData)
        {
            onSubmit?.Invoke(gameObject, eventData);
        }

        public override void OnCancel(BaseEventData eventData)
        {
            onCancel?.Invoke(gameObject, eventData);
        }
    }
}
