// Stand-in for the Unity engine: RuntimeAnimatorController (the states, parameters and transitions an Animator follows).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Data form (fields applied from a JSON asset): m_States (name, clip, length, speed, loop, tag,
    /// behaviours: StateMachineBehaviour class names), m_Parameters (AnimatorControllerParameter),
    /// m_Transitions (from: state name or "Any", to, conditions, hasExitTime, exitTime) and
    /// m_DefaultState (else the first state).
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        [Serializable]
        public class State
        {
            public string name = string.Empty;
            public AnimationClip clip;
            public float length = 1f;
            public float speed = 1f;
            public bool loop = true;
            public string tag = string.Empty;
            public string[] behaviours = new string[0];

            internal float Length { get { return clip != null ? clip.length : length; } }
        }

        [Serializable]
        public class Condition
        {
            /// <summary>If, IfNot, Greater, Less, Equals, NotEqual.</summary>
            public string mode = "If";
            public string parameter = string.Empty;
            public float threshold;
        }

        [Serializable]
        public class Transition
        {
            public string from = "Any";
            public string to = string.Empty;
            public Condition[] conditions = new Condition[0];
            public bool hasExitTime;
            public float exitTime = 1f;
        }

        [SerializeField] internal State[] m_States = new State[0];
        [SerializeField] internal AnimatorControllerParameter[] m_Parameters = new AnimatorControllerParameter[0];
        [SerializeField] internal Transition[] m_Transitions = new Transition[0];
        [SerializeField] internal string m_DefaultState = string.Empty;

        internal State FindState(int hash)
        {
            foreach (State state in m_States)
            {
                if (state != null && (Animator.StringToHash(state.name) == hash || Animator.StringToHash("Base Layer." + state.name) == hash))
                {
                    return state;
                }
            }
            return null;
        }

        internal State DefaultState
        {
            get
            {
                if (!string.IsNullOrEmpty(m_DefaultState))
                {
                    State state = FindState(Animator.StringToHash(m_DefaultState));
                    if (state != null)
                    {
                        return state;
                    }
                }
                return m_States.Length > 0 ? m_States[0] : null;
            }
        }
    }
}
