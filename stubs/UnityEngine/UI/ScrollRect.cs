// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): written from src/'s calls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Bounds are worked out in the view's local space, for a content that is a child of the view or of a child
    // that fills it, with no rotation. Elastic is taken as Clamped (no rubber band) and there is no inertia.
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private Vector2 m_PointerStartLocalCursor;
        private Vector2 m_ContentStartPosition;
        private Rect m_ContentBounds;
        private Rect m_ViewBounds;
        private bool m_Dragging;
        private Vector2 m_PrevPosition;
        private Rect m_PrevContentBounds;
        private Rect m_PrevViewBounds;
        private bool m_HasPrev;

        protected ScrollRect() { }

        public RectTransform content { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float scrollSensitivity { get; set; } = 1f;
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();

        private RectTransform viewRect => (RectTransform)transform;

        protected override void OnEnable()
        {
            base.OnEnable();
            m_HasPrev = false;
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            base.OnDisable();
        }

        public override bool IsActive()
        {
            return base.IsActive() && content != null;
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive())
            {
                return;
            }
            UpdateBounds();
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (vertical && !horizontal)
            {
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                {
                    delta.y = delta.x;
                }
                delta.x = 0;
            }
            if (horizontal && !vertical)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
                {
                    delta.x = delta.y;
                }
                delta.y = 0;
            }
            Vector2 position = content.anchoredPosition + delta * scrollSensitivity;
            position += CalculateOffset(position - content.anchoredPosition);
            SetContentAnchoredPosition(position);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            UpdateBounds();
            // The camera passed is always null, here and in OnDrag, so the cursor is mapped as for
            // a screen-space overlay canvas; Unity passes the event's pressEventCamera, so drags
            // on camera or world-space canvases map differently there.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, null, out m_PointerStartLocalCursor);
            m_ContentStartPosition = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Dragging = false;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, null, out Vector2 localCursor))
            {
                return;
            }
            UpdateBounds();
            Vector2 position = m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor);
            position += CalculateOffset(position - content.anchoredPosition);
            SetContentAnchoredPosition(position);
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal)
            {
                position.x = content.anchoredPosition.x;
            }
            if (!vertical)
            {
                position.y = content.anchoredPosition.y;
            }
            if (position != content.anchoredPosition)
            {
                content.anchoredPosition = position;
                UpdateBounds();
            }
        }

        // onValueChanged fires once a frame when the content or the view has moved or changed size.
        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            UpdateBounds();
            if (m_HasPrev && (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || content.anchoredPosition != m_PrevPosition))
            {
                onValueChanged.Invoke(normalizedPosition);
            }
            m_PrevPosition = content.anchoredPosition;
            m_PrevViewBounds = m_ViewBounds;
            m_PrevContentBounds = m_ContentBounds;
            m_HasPrev = true;
        }

        public Vector2 normalizedPosition
        {
            get
            {
                UpdateBounds();
                return new Vector2(NormalizedOf(m_ContentBounds.xMin, m_ContentBounds.width, m_ViewBounds.xMin, m_ViewBounds.width),
                    NormalizedOf(m_ContentBounds.yMin, m_ContentBounds.height, m_ViewBounds.yMin, m_ViewBounds.height));
            }
        }

        private static float NormalizedOf(float contentMin, float contentSize, float viewMin, float viewSize)
        {
            if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize))
            {
                return viewMin > contentMin ? 1 : 0;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        // View and content rects in the view's local space; the content is placed by its local position.
        protected void UpdateBounds()
        {
            RectTransform view = viewRect;
            m_ViewBounds = view.rect;
            if (content == null)
            {
                m_ContentBounds = new Rect(0, 0, 0, 0);
                return;
            }
            Rect c = content.rect;
            Vector3 lp = content.localPosition;
            if (content.parent != view && content.parent is RectTransform mid)
            {
                lp += mid.localPosition;
            }
            Rect b = new Rect(c.x + lp.x, c.y + lp.y, c.width, c.height);
            // A content smaller than the view is padded around its pivot, as UGUI does.
            Vector2 pivot = content.pivot;
            float dx = m_ViewBounds.width - b.width, dy = m_ViewBounds.height - b.height;
            if (dx > 0)
            {
                b.x -= dx * pivot.x;
                b.width += dx;
            }
            if (dy > 0)
            {
                b.y -= dy * pivot.y;
                b.height += dy;
            }
            m_ContentBounds = b;
        }

        // The move that brings the content, shifted by delta, back inside the view (zero when Unrestricted).
        private Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (movementType == MovementType.Unrestricted)
            {
                return offset;
            }
            if (horizontal)
            {
                float min = m_ContentBounds.xMin + delta.x, max = m_ContentBounds.xMax + delta.x;
                if (min > m_ViewBounds.xMin + 0.001f)
                {
                    offset.x = m_ViewBounds.xMin - min;
                }
                else if (max < m_ViewBounds.xMax - 0.001f)
                {
                    offset.x = m_ViewBounds.xMax - max;
                }
            }
            if (vertical)
            {
                float min = m_ContentBounds.yMin + delta.y, max = m_ContentBounds.yMax + delta.y;
                if (max < m_ViewBounds.yMax - 0.001f)
                {
                    offset.y = m_ViewBounds.yMax - max;
                }
                else if (min > m_ViewBounds.yMin + 0.001f)
                {
                    offset.y = m_ViewBounds.yMin - min;
                }
            }
            return offset;
        }
    }
}
