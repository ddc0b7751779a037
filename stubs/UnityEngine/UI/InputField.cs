// Stand-in for the Unity engine: UI InputField (keeps its text, raises onValueChanged and onEndEdit).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Text changes only through the text property or TypeText, with no keyboard editing; focus is
    /// just a flag that ActivateInputField sets and DeactivateInputField clears while sending
    /// onEndEdit.
    /// </summary>
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType;
        [SerializeField] private InputType m_InputType;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;

        private bool m_HasFocus;

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        /// <summary>
        /// Only stored here; Unity's setter also sets the matching input type and character
        /// validation.
        /// </summary>
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public int caretPosition { get; set; }

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        private void SetText(string value, bool sendCallback)
        {
            // Only null and characterLimit are handled; unlike Unity, characters are not checked
            // against contentType, so an IntegerNumber field keeps letters.
            string newText = value ?? string.Empty;
            if (m_CharacterLimit > 0 && newText.Length > m_CharacterLimit)
            {
                newText = newText.Substring(0, m_CharacterLimit);
            }
            if (m_Text == newText)
            {
                return;
            }
            m_Text = newText;
            caretPosition = m_Text.Length;
            UpdateLabel();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_ContentType == ContentType.Password || m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            }
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            }
        }

        public void ActivateInputField() { m_HasFocus = true; }

        public void DeactivateInputField()
        {
            if (!m_HasFocus)
            {
                return;
            }
            m_HasFocus = false;
            SendOnSubmit();
        }

        protected void SendOnSubmit()
        {
            m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>Typed text from the start program: the text is set (onValueChanged) and editing ends (onEndEdit).</summary>
        internal void TypeText(string value)
        {
            m_HasFocus = true;
            SetText(value, true);
            m_HasFocus = false;
            SendOnSubmit();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            if (IsActive() && IsInteractable())
            {
                ActivateInputField();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (IsActive() && IsInteractable() && !m_HasFocus)
            {
                ActivateInputField();
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }
    }
}
