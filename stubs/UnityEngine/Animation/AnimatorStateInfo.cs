// Stand-in for the Unity engine: AnimatorStateInfo (the current state of an Animator layer).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal int m_Path;
        internal int m_FullPath;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal float m_Speed;
        internal float m_SpeedMultiplier;
        /// <summary>
        /// Filled but unreadable: no tagHash or IsTag here, unlike Unity.
        /// </summary>
        internal int m_Tag;
        internal bool m_Loop;

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == m_FullPath || hash == m_Name || hash == m_Path;
        }

        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public bool loop { get { return m_Loop; } }
    }
}
