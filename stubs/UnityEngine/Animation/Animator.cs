// Stand-in for the Unity engine: Animator (keeps parameters, the current state and its time; follows the controller's transitions; nothing is posed).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private sealed class Parameter
        {
            public string name;
            public AnimatorControllerParameterType type;
            public float value;
        }

        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private Avatar m_Avatar;
        [SerializeField] private bool m_ApplyRootMotion;
        [SerializeField] private AnimatorCullingMode m_CullingMode;

        private Dictionary<int, Parameter> m_Parameters;
        private Dictionary<RuntimeAnimatorController.State, List<StateMachineBehaviour>> m_Behaviours;
        private Dictionary<int, AnimationClip> m_PlaceholderClips;
        private int m_StateOwner;
        private bool m_Started;
        private int m_StateHash;
        private string m_StateName = string.Empty;
        private RuntimeAnimatorController.State m_State;
        private float m_Elapsed;
        private float m_LastTime;
        private int m_LastUpdateFrame = -1;
        private float m_Speed = 1f;

        public static int StringToHash(string name)
        {
            if (name == null)
            {
                return 0;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return (int)(crc ^ 0xFFFFFFFFu);
        }

        // ---- Settings ----

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                if (ReferenceEquals(m_Controller, value))
                {
                    return;
                }
                ExitState();
                m_Controller = value;
                m_Parameters = null;
                m_Behaviours = null;
                m_Started = false;
                m_State = null;
                m_StateHash = 0;
                m_StateName = string.Empty;
            }
        }

        public Avatar avatar { get { return m_Avatar; } set { m_Avatar = value; } }
        /// <summary>
        /// Avatar, applyRootMotion and cullingMode are only stored: no pose is written, no root
        /// motion moves the transform and nothing is culled, as Unity would do.
        /// </summary>
        public bool applyRootMotion { get { return m_ApplyRootMotion; } set { m_ApplyRootMotion = value; } }
        public AnimatorCullingMode cullingMode { get { return m_CullingMode; } set { m_CullingMode = value; } }
        public float speed { get { Advance(); return m_Speed; } set { Advance(); m_Speed = value; } }
        public bool logWarnings { get; set; } = true;
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        /// <summary>As in Unity: re-enabling starts again from the default state unless keepAnimatorControllerStateOnDisable.</summary>
        internal override void StandInOnEnable()
        {
            EnsureOwn();
            m_LastTime = Time.time;
            if (!keepAnimatorControllerStateOnDisable && m_Started)
            {
                ExitState();
                m_Started = false;
                m_State = null;
                m_StateHash = 0;
                m_StateName = string.Empty;
            }
        }

        // ---- Parameters ----

        private Dictionary<int, Parameter> Parameters
        {
            get
            {
                EnsureOwn();
                if (m_Parameters == null)
                {
                    m_Parameters = new Dictionary<int, Parameter>();
                    if (m_Controller != null)
                    {
                        foreach (AnimatorControllerParameter p in m_Controller.m_Parameters)
                        {
                            if (p == null)
                            {
                                continue;
                            }
                            float value = p.type == AnimatorControllerParameterType.Float ? p.defaultFloat : p.type == AnimatorControllerParameterType.Int ? p.defaultInt : (p.defaultBool ? 1f : 0f);
                            m_Parameters[StringToHash(p.name)] = new Parameter { name = p.name, type = p.type, value = value };
                        }
                    }
                }
                return m_Parameters;
            }
        }

        /// <summary>A copy made by Instantiate starts with its own parameters and state.</summary>
        private void EnsureOwn()
        {
            if (m_StateOwner != GetInstanceID())
            {
                m_StateOwner = GetInstanceID();
                m_Parameters = null;
                m_Behaviours = null;
                m_PlaceholderClips = null;
                m_Started = false;
                m_State = null;
                m_StateHash = 0;
                m_StateName = string.Empty;
                m_Elapsed = 0f;
                m_LastTime = Time.time;
            }
        }

        private Parameter GetParam(int id, string name, AnimatorControllerParameterType type)
        {
            Parameter p;
            if (!Parameters.TryGetValue(id, out p))
            {
                // A name the controller lacks becomes a new parameter here, and logWarnings is
                // never read; Unity adds no unknown parameters, so its setters do nothing and its
                // getters give the default, with a warning when logWarnings is on.
                p = new Parameter { name = name ?? id.ToString(), type = type };
                Parameters[id] = p;
            }
            return p;
        }

        private float Read(int id)
        {
            Parameter p;
            return Parameters.TryGetValue(id, out p) ? p.value : 0f;
        }

        private void Write(int id, string name, AnimatorControllerParameterType type, float value)
        {
            GetParam(id, name, type).value = value;
            // Advancing here lets a transition fire, and OnStateExit and OnStateEnter run, inside
            // the Set call itself; Unity evaluates transitions only during its next animator
            // update.
            Advance();
        }

        public void SetFloat(string name, float value) { Write(StringToHash(name), name, AnimatorControllerParameterType.Float, value); }

        public void SetInteger(string name, int value) { Write(StringToHash(name), name, AnimatorControllerParameterType.Int, value); }

        public void SetBool(string name, bool value) { Write(StringToHash(name), name, AnimatorControllerParameterType.Bool, value ? 1f : 0f); }
        public bool GetBool(string name) { return Read(StringToHash(name)) != 0f; }

        /// <summary>A trigger stays set until a transition uses it or ResetTrigger clears it.</summary>
        public void SetTrigger(string name) { Write(StringToHash(name), name, AnimatorControllerParameterType.Trigger, 1f); }
        public void ResetTrigger(string name) { GetParam(StringToHash(name), name, AnimatorControllerParameterType.Trigger).value = 0f; }

        public int parameterCount { get { return Parameters.Count; } }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
                foreach (Parameter p in Parameters.Values)
                {
                    list.Add(new AnimatorControllerParameter
                    {
                        name = p.name,
                        type = p.type,
                        defaultFloat = p.value,
                        defaultInt = (int)p.value,
                        defaultBool = p.value != 0f
                    });
                }
                return list.ToArray();
            }
        }

        public AnimatorControllerParameter GetParameter(int index)
        {
            AnimatorControllerParameter[] all = parameters;
            if (index < 0 || index >= all.Length)
            {
                throw new IndexOutOfRangeException("Index must be between 0 and " + parameterCount);
            }
            return all[index];
        }

        // ---- States ----

        private float StateLength { get { return m_State != null ? Math.Max(0f, m_State.Length) : 1f; } }
        private float StateSpeed { get { return m_State != null ? m_State.speed : 1f; } }

        private float NormalizedTime
        {
            get
            {
                float length = StateLength;
                if (length <= 0f)
                {
                    return 1f;
                }
                return m_Elapsed / length;
            }
        }

        /// <summary>Brings the state time up to Time.time and follows the controller's transitions.</summary>
        private void Advance()
        {
            EnsureOwn();
            float now = Time.time;
            float dt = now - m_LastTime;
            m_LastTime = now;
            if (!isActiveAndEnabled)
            {
                return;
            }
            if (!m_Started)
            {
                m_Started = true;
                if (m_Controller != null && m_State == null && m_StateHash == 0)
                {
                    RuntimeAnimatorController.State first = m_Controller.DefaultState;
                    if (first != null)
                    {
                        EnterState(first, StringToHash(first.name), first.name, 0f);
                    }
                }
                dt = 0f;
            }
            m_Elapsed += dt * m_Speed * StateSpeed;
            for (int hop = 0; hop < 8 && TryTransition(); hop++)
            {
            }
            // OnStateUpdate runs only when something calls into this Animator, at most once per
            // Time.frameCount, so a frame with no such call gets none; Unity calls it every frame
            // the state is active.
            if (m_LastUpdateFrame != Time.frameCount && m_State != null)
            {
                m_LastUpdateFrame = Time.frameCount;
                foreach (StateMachineBehaviour behaviour in BehavioursOf(m_State))
                {
                    behaviour.OnStateUpdate(this, GetCurrentAnimatorStateInfo(0), 0);
                }
            }
        }

        private bool ConditionHolds(RuntimeAnimatorController.Condition condition)
        {
            float value = Read(StringToHash(condition.parameter));
            switch (condition.mode)
            {
                case "If": return value != 0f;
                case "IfNot": return value == 0f;
                case "Greater": return value > condition.threshold;
                case "Less": return value < condition.threshold;
                case "Equals": return value == condition.threshold;
                case "NotEqual": return value != condition.threshold;
            }
            return false;
        }

        private bool TryTransition()
        {
            if (m_Controller == null)
            {
                return false;
            }
            foreach (RuntimeAnimatorController.Transition transition in m_Controller.m_Transitions)
            {
                if (transition == null)
                {
                    continue;
                }
                bool fromAny = transition.from == "Any";
                if (!fromAny && StringToHash(transition.from) != m_StateHash)
                {
                    continue;
                }
                if (fromAny && StringToHash(transition.to) == m_StateHash)
                {
                    continue;
                }
                if (transition.hasExitTime && NormalizedTime < transition.exitTime)
                {
                    continue;
                }
                if (!transition.hasExitTime && (transition.conditions == null || transition.conditions.Length == 0))
                {
                    continue;
                }
                bool holds = true;
                foreach (RuntimeAnimatorController.Condition condition in transition.conditions ?? new RuntimeAnimatorController.Condition[0])
                {
                    if (condition != null && !ConditionHolds(condition))
                    {
                        holds = false;
                        break;
                    }
                }
                if (!holds)
                {
                    continue;
                }
                foreach (RuntimeAnimatorController.Condition condition in transition.conditions ?? new RuntimeAnimatorController.Condition[0])
                {
                    Parameter p;
                    if (condition != null && Parameters.TryGetValue(StringToHash(condition.parameter), out p) && p.type == AnimatorControllerParameterType.Trigger)
                    {
                        p.value = 0f;
                    }
                }
                int hash = StringToHash(transition.to);
                EnterState(m_Controller.FindState(hash), hash, transition.to, 0f);
                return true;
            }
            return false;
        }

        private IEnumerable<StateMachineBehaviour> BehavioursOf(RuntimeAnimatorController.State state)
        {
            if (state == null || state.behaviours == null || state.behaviours.Length == 0)
            {
                return new StateMachineBehaviour[0];
            }
            if (m_Behaviours == null)
            {
                m_Behaviours = new Dictionary<RuntimeAnimatorController.State, List<StateMachineBehaviour>>();
            }
            List<StateMachineBehaviour> list;
            if (!m_Behaviours.TryGetValue(state, out list))
            {
                list = new List<StateMachineBehaviour>();
                foreach (string typeName in state.behaviours)
                {
                    Type type = AssetTypes.Resolve(typeName);
                    if (type != null && typeof(StateMachineBehaviour).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        list.Add((StateMachineBehaviour)ScriptableObject.CreateInstance(type));
                    }
                }
                m_Behaviours[state] = list;
            }
            return list.ToArray();
        }

        private void ExitState()
        {
            if (m_State != null && m_Started)
            {
                AnimatorStateInfo info = GetCurrentAnimatorStateInfoRaw();
                foreach (StateMachineBehaviour behaviour in BehavioursOf(m_State))
                {
                    behaviour.OnStateExit(this, info, 0);
                }
            }
        }

        private void EnterState(RuntimeAnimatorController.State state, int hash, string name, float normalizedTime)
        {
            if (m_StateHash != 0 || m_State != null)
            {
                ExitState();
            }
            m_State = state;
            m_StateHash = hash;
            m_StateName = state != null ? state.name : (name ?? string.Empty);
            m_Elapsed = normalizedTime * StateLength;
            AnimatorStateInfo info = GetCurrentAnimatorStateInfoRaw();
            foreach (StateMachineBehaviour behaviour in BehavioursOf(state))
            {
                behaviour.OnStateEnter(this, info, 0);
            }
        }

        private static int ShortHash(string stateName)
        {
            int dot = stateName.LastIndexOf('.');
            return StringToHash(dot >= 0 ? stateName.Substring(dot + 1) : stateName);
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName == null)
            {
                return;
            }
            PlayHash(ShortHash(stateName), StringToHash(stateName), stateName, normalizedTime);
        }

        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            PlayHash(stateNameHash, stateNameHash, null, normalizedTime);
        }

        /// <summary>A state the controller does not know is still entered (with a one second length).</summary>
        private void PlayHash(int shortHash, int anyHash, string name, float normalizedTime)
        {
            Advance();
            RuntimeAnimatorController.State state = m_Controller != null ? (m_Controller.FindState(anyHash) ?? m_Controller.FindState(shortHash)) : null;
            // Unity enters no unknown state: it logs a warning and keeps the current one.
            int hash = state != null ? StringToHash(state.name) : shortHash;
            if (float.IsNegativeInfinity(normalizedTime))
            {
                if (hash == m_StateHash)
                {
                    return;
                }
                normalizedTime = 0f;
            }
            m_Started = true;
            EnterState(state, hash, name, normalizedTime);
        }

        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            // The duration and layer are ignored, so the new state takes over at once at full
            // weight; Unity blends into it over the given duration.
            Play(stateHashName, layer, float.IsNegativeInfinity(normalizedTimeOffset) ? 0f : normalizedTimeOffset);
        }

        private AnimatorStateInfo GetCurrentAnimatorStateInfoRaw()
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_Name = m_StateHash;
            info.m_Path = m_StateHash;
            info.m_FullPath = StringToHash("Base Layer." + m_StateName);
            info.m_Length = StateLength;
            info.m_NormalizedTime = NormalizedTime;
            info.m_Speed = StateSpeed;
            info.m_SpeedMultiplier = 1f;
            info.m_Tag = StringToHash(m_State != null ? m_State.tag : string.Empty);
            info.m_Loop = m_State == null || m_State.loop;
            return info;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored and every call reports the single state kept here, whereas
            // Unity keeps a state per layer and answers for the layer asked.
            Advance();
            return GetCurrentAnimatorStateInfoRaw();
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            Advance();
            return new AnimatorStateInfo();
        }

        /// <summary>Transitions complete at once here.</summary>
        public bool IsInTransition(int layerIndex)
        {
            Advance();
            return false;
        }

        /// <summary>The current state's clip; a state without one reports a placeholder clip of the state's name and length.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            Advance();
            AnimationClip clip = m_State != null ? m_State.clip : null;
            // Unity gives an empty array for a state without a clip.
            if (clip == null)
            {
                if (m_PlaceholderClips == null)
                {
                    m_PlaceholderClips = new Dictionary<int, AnimationClip>();
                }
                if (!m_PlaceholderClips.TryGetValue(m_StateHash, out clip))
                {
                    clip = new AnimationClip(m_StateName, StateLength);
                    m_PlaceholderClips[m_StateHash] = clip;
                }
            }
            return new[] { new AnimatorClipInfo { m_Clip = clip, m_Weight = 1f } };
        }

        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex)
        {
            Advance();
            return new AnimatorClipInfo[0];
        }

        /// <summary>Moves the state time by deltaTime (seconds) at once.</summary>
        public void Update(float deltaTime)
        {
            Advance();
            m_Elapsed += deltaTime * m_Speed * StateSpeed;
            for (int hop = 0; hop < 8 && TryTransition(); hop++)
            {
            }
        }
    }
}
