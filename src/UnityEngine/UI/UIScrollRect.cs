/*
 * Extends ScrollRect with a sensitivity shared by all instances, an end-drag event carrying the
 * normalized scroll position, and content moves that keep disabled axes fixed and can snap to
 * whole units.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class UIScrollRect : ScrollRect
    {
        [SerializeField]
        private bool m_PixelPerfect;
        public bool pixelPerfect
        {
            get { return m_PixelPerfect; }
            set { m_PixelPerfect = value; }
        }

        /// <summary>
        /// Static and shared; it is copied into scrollSensitivity in OnEnable, so
        /// SetScrollSensitivity affects only instances enabled afterward.
        /// </summary>
        private static float _globalSensitivity = 1f;

        protected override void OnEnable()
        {
            base.OnEnable();
            this.scrollSensitivity = _globalSensitivity;
        }
        
        private ScrollRectEvent m_onEndDrag;
        /// <summary>
        /// Created on first access; OnEndDrag fires it only once something has read this property.
        /// </summary>
        public ScrollRectEvent onEndDrag
        {
            get
            {
                if (m_onEndDrag == null) m_onEndDrag = new ScrollRectEvent();
                return m_onEndDrag;
            }
        }
        public override void OnEndDrag(PointerEventData eventData)
        {
            // Non-left buttons end neither the base drag nor the event.
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            base.OnEndDrag(eventData);
            if(m_onEndDrag != null)m_onEndDrag.Invoke(normalizedPosition);
        }
        
        public static void SetScrollSensitivity(float sensitivityVal)
        {
            _globalSensitivity = sensitivityVal;
        }
        protected override void SetContentAnchoredPosition(Vector2 position)
        {
            // A disabled axis keeps the content's current coordinate, whatever the drag computed.
            if (!this.horizontal)
            {
                position.x = this.content.anchoredPosition.x;
            }
            if (!this.vertical)
            {
                position.y = this.content.anchoredPosition.y;
            }

            if (pixelPerfect)
            {
                // Example: 12.6 becomes 13.
                position.x = Mathf.RoundToInt(position.x);
                position.y = Mathf.RoundToInt(position.y);
            }


            // Assigning and recalculating bounds happen only when the position actually changed.
            if (position != this.content.anchoredPosition)
            {
                this.content.anchoredPosition = position;
                this.UpdateBounds();
            }
        }
    }
}
