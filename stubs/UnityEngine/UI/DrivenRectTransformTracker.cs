// Stand-in for the Unity engine: DrivenRectTransformTracker (records which RectTransforms a layout drives).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The driver and drivenProperties arguments are ignored; only the RectTransforms are listed.
    /// </summary>
    public struct DrivenRectTransformTracker
    {
        private List<RectTransform> m_Tracked;

        public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties)
        {
            if (m_Tracked == null)
            {
                m_Tracked = new List<RectTransform>();
            }
            m_Tracked.Add(rectTransform);
        }

        public void Clear()
        {
            if (m_Tracked != null)
            {
                m_Tracked.Clear();
            }
        }
    }
}
