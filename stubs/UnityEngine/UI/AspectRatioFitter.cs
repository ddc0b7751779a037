// Stand-in for the Unity engine: AspectRatioFitter (keeps its mode and ratio).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : UIBehaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }

        [SerializeField] private AspectMode m_AspectMode = AspectMode.None;

        public AspectMode aspectMode { get { return m_AspectMode; } set { m_AspectMode = value; } }
    }
}
