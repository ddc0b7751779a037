// Stand-in for the Unity engine: MaskableGraphic.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
        public virtual void RecalculateClipping() { }
        public virtual void RecalculateMasking() { }
    }
}
