// Stand-in for the Unity engine: UI Scrollbar (keeps value 0..1 and size, raises onValueChanged).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        [SerializeField] private int m_NumberOfSteps;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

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

        /// <summary>
        /// Unity also moves the handle to the new value; this stub keeps only the number.
        /// </summary>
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
