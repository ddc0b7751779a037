// Stand-in for the Unity engine: UI Scrollbar (keeps value 0..1 and size, raises onValueChanged).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform m_HandleRect;
        [SerializeField] private Direction m_Direction = Direction.LeftToRight;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        [SerializeField] private int m_NumberOfSteps;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public int numberOfSteps { get { return m_NumberOfSteps; } set { m_NumberOfSteps = value; } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float value
        {
            get
            {
                float val = m_Value;
                if (m_NumberOfSteps > 1)
                {
                    val = Mathf.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                }
                return val;
            }
            set { Set(value); }
        }

        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

        private void Set(float input, bool sendCallback = true)
        {
            float newValue = Mathf.Clamp01(input);
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(value);
            }
        }
    }
}
