// Stand-in for the Unity engine: AnimationClip (name, length and settings; no curves are played).
namespace UnityEngine
{
    public sealed class AnimationClip : Motion
    {
        [SerializeField] private float m_Length = 1f;
        [SerializeField] private WrapMode m_WrapMode;

        public AnimationClip() { }

        internal AnimationClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length { get { return m_Length; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
        public bool empty { get { return false; } }
    }

    public class Motion : Object
    {
    }
}
