// Stand-in for the Unity engine: EventSystem (the current selection; the pointer is never over UI here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        [SerializeField] private GameObject m_FirstSelected;

        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;
        private BaseEventData m_DummyData;

        public static EventSystem current
        {
            get
            {
                // Unlike Unity, whose getter just returns the first entry, this getter first
                // removes list entries that compare equal to null, so a destroyed system is
                // skipped and the next one becomes current.
                for (int i = m_EventSystems.Count - 1; i >= 0; i--)
                {
                    if (m_EventSystems[i] == null)
                    {
                        m_EventSystems.RemoveAt(i);
                    }
                }
                return m_EventSystems.Count > 0 ? m_EventSystems[0] : null;
            }
            set
            {
                int index = m_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    m_EventSystems.RemoveAt(index);
                    m_EventSystems.Insert(0, value);
                }
            }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public bool alreadySelecting { get { return m_SelectionGuard; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            m_EventSystems.Remove(this);
            base.OnDisable();
        }

        protected override void Start()
        {
            base.Start();
            if (m_CurrentSelected == null && m_FirstSelected != null)
            {
                SetSelectedGameObject(m_FirstSelected);
            }
        }

        private BaseEventData baseEventDataCache
        {
            get
            {
                if (m_DummyData == null)
                {
                    m_DummyData = new BaseEventData(this);
                }
                return m_DummyData;
            }
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A nested call made while a selection change is still running returns silently here,
            // where Unity logs an error before returning.
            if (m_SelectionGuard || selected == m_CurrentSelected)
            {
                return;
            }
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, baseEventDataCache);
        }

        /// <summary>The pointer is driven by the start program and is never over a UI object.</summary>
        public bool IsPointerOverGameObject() { return false; }

        public bool IsPointerOverGameObject(int pointerId) { return false; }

        public override string ToString()
        {
            return "Selected:" + (m_CurrentSelected != null ? m_CurrentSelected.name : "none");
        }
    }
}
