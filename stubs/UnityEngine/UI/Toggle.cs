// Stand-in for the Unity engine: UI Toggle (flips isOn when clicked and raises onValueChanged).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition { None, Fade }

        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField] private ToggleGroup m_Group;
        [SerializeField] private bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                {
                    m_Group.UnregisterToggle(this);
                }
                m_Group = value;
                if (m_Group != null && IsActive())
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn)
                    {
                        m_Group.NotifyToggleOn(this);
                    }
                }
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group != null)
            {
                m_Group.RegisterToggle(this);
            }
        }

        protected override void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.UnregisterToggle(this);
            }
            base.OnDisable();
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
            {
                return;
            }
            m_IsOn = value;
            if (m_Group != null && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }
            if (graphic != null)
            {
                graphic.canvasRenderer.SetAlpha(m_IsOn ? 1f : 0f);
            }
            if (sendCallback)
            {
                onValueChanged.Invoke(m_IsOn);
            }
        }

        private void InternalToggle()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle();
        }
    }
}
