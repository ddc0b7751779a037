// Stand-in for the Unity engine: UI Dropdown (keeps options and value, raises onValueChanged).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Options, value and caption are kept, but Show and Hide only flip a flag, so no option list
    /// is ever built or picked from, unlike Unity, which opens a list of items to choose.
    /// </summary>
    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;
            [SerializeField] private Sprite m_Image;

            public string text { get { return m_Text; } set { m_Text = value; } }
            public Sprite image { get { return m_Image; } set { m_Image = value; } }

            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        [Serializable]
        public class OptionDataList
        {
            [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
            public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private Text m_CaptionText;
        [SerializeField] private Image m_CaptionImage;
        [SerializeField] private int m_Value;
        [SerializeField] private OptionDataList m_Options = new OptionDataList();
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        private bool m_Shown;

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get { return m_Options.options; } set { m_Options.options = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public int value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        private void Set(int value, bool sendCallback = true)
        {
            int newValue = Mathf.Clamp(value, 0, options.Count - 1);
            // With no options the value becomes 0 here, invoking onValueChanged when it was not
            // already 0; Unity ignores the set while playing.
            if (options.Count == 0)
            {
                newValue = 0;
            }
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            RefreshShownValue();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            OptionData data = m_Value >= 0 && m_Value < options.Count ? options[m_Value] : null;
            if (m_CaptionText != null)
            {
                m_CaptionText.text = data != null && data.text != null ? data.text : string.Empty;
            }
            if (m_CaptionImage != null)
            {
                m_CaptionImage.sprite = data != null ? data.image : null;
                m_CaptionImage.enabled = m_CaptionImage.sprite != null;
            }
        }

        public void Show() { if (IsActive() && IsInteractable()) m_Shown = true; }
        public void Hide() { m_Shown = false; }

        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
        public virtual void OnSubmit(BaseEventData eventData) { Show(); }
        public virtual void OnCancel(BaseEventData eventData) { Hide(); }
    }
}
