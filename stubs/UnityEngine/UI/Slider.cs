// Stand-in for the Unity engine: UI Slider (keeps value within min/max and raises onValueChanged).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }

        public virtual float value
        {
            get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value); }
        }

        private float ClampValue(float input)
        {
            float newValue = Mathf.Clamp(input, minValue, maxValue);
            if (m_WholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            return newValue;
        }

        /// <summary>
        /// Unity also moves the handle and fill to the new value; this stub keeps only the number.
        /// </summary>
        protected virtual void Set(float input, bool sendCallback = true)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(newValue);
            }
        }
    }
}
