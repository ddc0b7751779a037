// Stand-in for the Unity engine: Selectable, the base of the interactive UI controls (keeps interactable and state).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        private static readonly List<Selectable> s_List = new List<Selectable>();

        [SerializeField] private Navigation m_Navigation = Navigation.defaultNavigation;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private SpriteState m_SpriteState;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        private bool m_GroupsAllowInteraction = true;

        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
        public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }

        /// <summary>
        /// Unity's setter also clears the selection when this object is selected and set to false,
        /// and refreshes the visual state; here it only stores the flag.
        /// </summary>
        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        protected bool isPointerInside { get; private set; }
        protected bool isPointerDown { get; private set; }
        protected bool hasSelection { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            if (m_TargetGraphic == null)
            {
                m_TargetGraphic = GetComponent<Graphic>();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_List.Add(this);
        }

        protected override void OnDisable()
        {
            s_List.Remove(this);
            isPointerInside = false;
            isPointerDown = false;
            hasSelection = false;
            base.OnDisable();
        }

        /// <summary>Interactable when set so and no parent CanvasGroup forbids it.</summary>
        public virtual bool IsInteractable()
        {
            m_GroupsAllowInteraction = true;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled)
                {
                    if (!group.interactable)
                    {
                        m_GroupsAllowInteraction = false;
                        break;
                    }
                    if (group.ignoreParentGroups)
                    {
                        break;
                    }
                }
            }
            return m_GroupsAllowInteraction && m_Interactable;
        }

        /// <summary>
        /// Unity measures from this object's rect edge to each candidate's rect centre and skips
        /// candidates whose navigation mode is None; this stub uses transform positions and does
        /// neither.
        /// </summary>
        public Selectable FindSelectable(Vector3 dir)
        {
            dir = dir.normalized;
            Vector3 pos = transform.position;
            float maxScore = Mathf.NegativeInfinity;
            Selectable bestPick = null;
            foreach (Selectable sel in s_List)
            {
                if (sel == this || sel == null || !sel.IsInteractable())
                {
                    continue;
                }
                Vector3 myVector = sel.transform.position - pos;
                float dot = Vector3.Dot(dir, myVector);
                if (dot <= 0)
                {
                    continue;
                }
                float score = dot / myVector.sqrMagnitude;
                if (score > maxScore)
                {
                    maxScore = score;
                    bestPick = sel;
                }
            }
            return bestPick;
        }

        /// <summary>
        /// Unity returns null unless the mode has the Horizontal flag (Vertical for up and down);
        /// this stub searches in every mode but Explicit, None included.
        /// </summary>
        public virtual Selectable FindSelectableOnLeft() { return m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnLeft : FindSelectable(Vector3.left); }
        public virtual Selectable FindSelectableOnRight() { return m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnRight : FindSelectable(Vector3.right); }
        public virtual Selectable FindSelectableOnUp() { return m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnUp : FindSelectable(Vector3.up); }
        public virtual Selectable FindSelectableOnDown() { return m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnDown : FindSelectable(Vector3.down); }

        public virtual void OnMove(AxisEventData eventData)
        {
            Selectable next = null;
            switch (eventData.moveDir)
            {
                case MoveDirection.Right: next = FindSelectableOnRight(); break;
                case MoveDirection.Up: next = FindSelectableOnUp(); break;
                case MoveDirection.Left: next = FindSelectableOnLeft(); break;
                case MoveDirection.Down: next = FindSelectableOnDown(); break;
            }
            if (next != null && next.IsActive())
            {
                eventData.selectedObject = next.gameObject;
            }
        }

        /// <summary>
        /// Unity also switches the colour tint or sprite on each pointer and selection change; this
        /// stub only keeps the flags.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
            isPointerDown = true;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            isPointerDown = false;
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; }

        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting)
            {
                return;
            }
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }
}
