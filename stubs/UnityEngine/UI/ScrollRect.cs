// Stand-in for the Unity engine: UI ScrollRect (keeps its normalized position, raises onValueChanged).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        /// <summary>
        /// Unity computes the normalized position from the content and viewport bounds; this stub
        /// only stores it, starting at (0, 1).
        /// </summary>
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { m_HorizontalScrollbar = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get; set; }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(value, 1); }
        }

        /// <summary>
        /// Unity moves the content and raises onValueChanged later, in LateUpdate; this stub only
        /// stores the value, clamps it in Clamped mode and raises the event at once.
        /// </summary>
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_MovementType == MovementType.Clamped)
            {
                value = Mathf.Clamp01(value);
            }
            if (m_NormalizedPosition[axis] == value)
            {
                return;
            }
            m_NormalizedPosition[axis] = value;
            Scrollbar bar = axis == 0 ? m_HorizontalScrollbar : m_VerticalScrollbar;
            if (bar != null)
            {
                bar.SetValueWithoutNotify(value);
            }
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData data) { }
    }
}
