// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): written from src/'s calls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Bounds are worked out in the view's local space, for a content that is a child of the view or of a viewport
    // that fills it, with no rotation.
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler,
        IDragHandler, IScrollHandler, ICanvasElement
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 m_PointerStartLocalCursor;
        protected Vector2 m_ContentStartPosition;
        protected Rect m_ContentBounds;
        private Rect m_ViewBounds;
        private Vector2 m_Velocity;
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
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public RectTransform viewport { get; set; }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        protected RectTransform viewRect => viewport != null ? viewport : (RectTransform)transform;

        public virtual void Rebuild(CanvasUpdate executing)
        {
            if (executing == CanvasUpdate.PostLayout)
            {
                UpdateBounds();
                UpdatePrevData();
            }
        }

        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_HasPrev = false;
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        public override bool IsActive()
        {
            return base.IsActive() && content != null;
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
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
            if (movementType == MovementType.Clamped)
            {
                position += CalculateOffset(position - content.anchoredPosition);
            }
            SetContentAnchoredPosition(position);
            UpdateBounds();
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            UpdateBounds();
            m_PointerStartLocalCursor = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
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
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 localCursor))
            {
                return;
            }
            UpdateBounds();
            Vector2 position = m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor);
            Vector2 offset = CalculateOffset(position - content.anchoredPosition);
            position += offset;
            if (movementType == MovementType.Elastic)
            {
                if (offset.x != 0)
                {
                    position.x -= RubberDelta(offset.x, m_ViewBounds.width);
                }
                if (offset.y != 0)
                {
                    position.y -= RubberDelta(offset.y, m_ViewBounds.height);
                }
            }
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

        // Inertia, elastic return and onValueChanged, as UGUI does them each frame (unscaled time).
        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            UpdateBounds();
            if (!m_HasPrev)
            {
                UpdatePrevData();
            }
            float deltaTime = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero) && deltaTime > 0f)
            {
                Vector2 position = content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    float pos = axis == 0 ? position.x : position.y;
                    float off = axis == 0 ? offset.x : offset.y;
                    float vel = axis == 0 ? m_Velocity.x : m_Velocity.y;
                    if (movementType == MovementType.Elastic && off != 0)
                    {
                        pos = SmoothDamp(pos, pos + off, ref vel, elasticity, deltaTime);
                        if (Mathf.Abs(vel) < 1)
                        {
                            vel = 0;
                        }
                    }
                    else if (inertia)
                    {
                        vel *= Mathf.Pow(decelerationRate, deltaTime);
                        if (Mathf.Abs(vel) < 1)
                        {
                            vel = 0;
                        }
                        pos += vel * deltaTime;
                    }
                    else
                    {
                        vel = 0;
                    }
                    if (axis == 0)
                    {
                        position.x = pos;
                        m_Velocity.x = vel;
                    }
                    else
                    {
                        position.y = pos;
                        m_Velocity.y = vel;
                    }
                }
                if (movementType == MovementType.Clamped)
                {
                    offset = CalculateOffset(position - content.anchoredPosition);
                    position += offset;
                }
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && inertia && deltaTime > 0f)
            {
                Vector2 newVelocity = (content.anchoredPosition - m_PrevPosition) / deltaTime;
                m_Velocity = Vector2.Lerp(m_Velocity, newVelocity, deltaTime * 10);
            }
            if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || content.anchoredPosition != m_PrevPosition)
            {
                m_OnValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
        }

        protected void UpdatePrevData()
        {
            m_PrevPosition = content != null ? content.anchoredPosition : Vector2.zero;
            m_PrevViewBounds = m_ViewBounds;
            m_PrevContentBounds = m_ContentBounds;
            m_HasPrev = true;
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { UpdateBounds(); return NormalizedOf(m_ContentBounds.xMin, m_ContentBounds.width, m_ViewBounds.xMin, m_ViewBounds.width); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { UpdateBounds(); return NormalizedOf(m_ContentBounds.yMin, m_ContentBounds.height, m_ViewBounds.yMin, m_ViewBounds.height); }
            set { SetNormalizedPosition(value, 1); }
        }

        private static float NormalizedOf(float contentMin, float contentSize, float viewMin, float viewSize)
        {
            if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize))
            {
                return viewMin > contentMin ? 1 : 0;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (content == null)
            {
                return;
            }
            UpdateBounds();
            float contentSize = axis == 0 ? m_ContentBounds.width : m_ContentBounds.height;
            float viewSize = axis == 0 ? m_ViewBounds.width : m_ViewBounds.height;
            float contentMin = axis == 0 ? m_ContentBounds.xMin : m_ContentBounds.yMin;
            float viewMin = axis == 0 ? m_ViewBounds.xMin : m_ViewBounds.yMin;
            float hidden = contentSize - viewSize;
            float move = viewMin - value * hidden - contentMin;
            if (Mathf.Abs(move) > 0.01f)
            {
                Vector2 p = content.anchoredPosition;
                if (axis == 0)
                {
                    p.x += move;
                    m_Velocity.x = 0;
                }
                else
                {
                    p.y += move;
                    m_Velocity.y = 0;
                }
                content.anchoredPosition = p;
                UpdateBounds();
            }
        }

        private static float RubberDelta(float overStretching, float viewSize)
        {
            return (1 - (1 / ((Mathf.Abs(overStretching) * 0.55f / viewSize) + 1))) * viewSize * Mathf.Sign(overStretching);
        }

        private static float SmoothDamp(float current, float target, ref float velocity, float smoothTime, float deltaTime)
        {
            smoothTime = Mathf.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float temp = (velocity + omega * change) * deltaTime;
            velocity = (velocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if ((target - current > 0f) == (output > target))
            {
                output = target;
                velocity = (output - target) / deltaTime;
            }
            return output;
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

        Transform ICanvasElement.transform => transform;
    }
}
