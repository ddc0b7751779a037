// Stand-in for the Unity engine: AnimatorControllerParameter (a parameter of an animator controller).
namespace UnityEngine
{
    [System.Serializable]
    public class AnimatorControllerParameter
    {
        public string m_Name = string.Empty;
        public AnimatorControllerParameterType m_Type = AnimatorControllerParameterType.Float;
        public float m_DefaultFloat;
        public int m_DefaultInt;
        public bool m_DefaultBool;

        /// <summary>
        /// Unity's class also offers nameHash; this stub has none.
        /// </summary>
        public string name { get { return m_Name; } set { m_Name = value; } }
        public AnimatorControllerParameterType type { get { return m_Type; } set { m_Type = value; } }
        public float defaultFloat { get { return m_DefaultFloat; } set { m_DefaultFloat = value; } }
        public int defaultInt { get { return m_DefaultInt; } set { m_DefaultInt = value; } }
        public bool defaultBool { get { return m_DefaultBool; } set { m_DefaultBool = value; } }
    }
}
