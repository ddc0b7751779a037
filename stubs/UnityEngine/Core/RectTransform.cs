// Stand-in for the Unity engine: RectTransform, the rectangle of a UI element (anchors, pivot, size; kept values).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        private RectTransform()
        {
        }

        private Vector2 ParentSize
        {
            get
            {
                RectTransform parentRect = m_Parent as RectTransform;
                return (object)parentRect != null ? parentRect.rect.size : Vector2.zero;
            }
        }

        private Vector2 AnchorReference
        {
            get
            {
                RectTransform parentRect = m_Parent as RectTransform;
                if ((object)parentRect == null)
                {
                    return Vector2.zero;
                }
                Rect r = parentRect.rect;
                Vector2 anchor = new Vector2(Mathf.LerpUnclamped(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x), Mathf.LerpUnclamped(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
                return r.position + Vector2.Scale(r.size, anchor);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 parentSize = ParentSize;
                Vector2 size = Vector2.Scale(parentSize, m_AnchorMax - m_AnchorMin) + m_SizeDelta;
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set
            {
                Vector2 keep = anchoredPosition;
                m_AnchorMin = value;
                anchoredPosition = keep;
            }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set
            {
                Vector2 keep = anchoredPosition;
                m_AnchorMax = value;
                anchoredPosition = keep;
            }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set
            {
                Vector2 keep = anchoredPosition;
                m_Pivot = value;
                anchoredPosition = keep;
            }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        /// <summary>
        /// Here anchoredPosition is not stored but derived from localPosition. When the parent's
        /// rect changes, the element keeps its localPosition and its anchoredPosition shifts. Unity
        /// instead keeps anchoredPosition and moves the element.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get
            {
                Vector3 local = localPosition;
                return new Vector2(local.x, local.y) - AnchorReference;
            }
            set
            {
                Vector2 reference = AnchorReference;
                Vector3 local = localPosition;
                localPosition = new Vector3(value.x + reference.x, value.y + reference.y, local.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get
            {
                Vector2 a = anchoredPosition;
                return new Vector3(a.x, a.y, localPosition.z);
            }
            set
            {
                anchoredPosition = new Vector2(value.x, value.y);
                Vector3 local = localPosition;
                local.z = value.z;
                localPosition = local;
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - (anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot));
                m_SizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - (anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot));
                m_SizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 delta = m_SizeDelta;
            delta[i] = size - ParentSize[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            m_SizeDelta = delta;
        }
    }
}
