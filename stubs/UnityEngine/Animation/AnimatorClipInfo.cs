// Stand-in for the Unity engine: AnimatorClipInfo (a clip playing in an Animator layer).
namespace UnityEngine
{
    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;

        public AnimationClip clip { get { return m_Clip; } }
    }
}
