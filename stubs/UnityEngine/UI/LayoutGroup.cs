// Stand-in for the Unity engine: LayoutGroup, the base of the UI layouts (children are laid out when asked).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        protected DrivenRectTransformTracker m_Tracker;

        private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }

        protected RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>The active children with a RectTransform, in order.</summary>
        protected List<RectTransform> rectChildren
        {
            get
            {
                m_RectChildren.Clear();
                for (int i = 0; i < transform.childCount; i++)
                {
                    RectTransform rect = transform.GetChild(i) as RectTransform;
                    // Unity also leaves out children whose ILayoutIgnorer has ignoreLayout set;
                    // this stub keeps every active RectTransform child.
                    if (rect != null && rect.gameObject.activeInHierarchy)
                    {
                        m_RectChildren.Add(rect);
                    }
                }
                return m_RectChildren;
            }
        }

        /// <summary>
        /// Unity's base method gathers the children into rectChildren here; in this stub it is
        /// empty, and the rectChildren getter gathers them instead.
        /// </summary>
        public virtual void CalculateLayoutInputHorizontal() { }
        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        /// <summary>Runs the layout at once (Unity does it in the canvas rebuild).</summary>
        protected void SetDirty()
        {
            if (!IsActive())
            {
                return;
            }
            CalculateLayoutInputHorizontal();
            SetLayoutHorizontal();
            CalculateLayoutInputVertical();
            SetLayoutVertical();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetDirty();
        }

        protected override void OnDisable()
        {
            m_Tracker.Clear();
            base.OnDisable();
        }

        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null)
            {
                return;
            }
            m_Tracker.Add(this, rect, DrivenTransformProperties.Anchors | (axis == 0 ? DrivenTransformProperties.AnchoredPositionX | DrivenTransformProperties.SizeDeltaX : DrivenTransformProperties.AnchoredPositionY | DrivenTransformProperties.SizeDeltaY));
            rect.anchorMin = Vector2.up;
            rect.anchorMax = Vector2.up;
            Vector2 sizeDelta = rect.sizeDelta;
            sizeDelta[axis] = size;
            rect.sizeDelta = sizeDelta;
            Vector2 anchoredPosition = rect.anchoredPosition;
            anchoredPosition[axis] = axis == 0 ? (pos + size * rect.pivot[axis]) : (-pos - size * (1f - rect.pivot[axis]));
            rect.anchoredPosition = anchoredPosition;
        }
    }
}
