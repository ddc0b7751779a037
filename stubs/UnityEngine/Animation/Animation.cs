// Stand-in for the Unity engine: Animation, the legacy animation player (keeps which clips play and their times).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour, IEnumerable
    {
        [SerializeField] private AnimationClip m_Animation;
        [SerializeField] private AnimationClip[] m_Animations = new AnimationClip[0];
        [SerializeField] private WrapMode m_WrapMode;
        [SerializeField] private bool m_PlayAutomatically = true;

        private List<AnimationState> m_States;
        private List<AnimationState> m_Queue = new List<AnimationState>();

        /// <summary>As in Unity: the default clip starts when the component becomes enabled on a live object (playAutomatically).</summary>
        internal override void StandInOnEnable()
        {
            if (m_PlayAutomatically && m_Animation != null)
            {
                Play();
            }
        }

        public AnimationClip clip { get { return m_Animation; } set { m_Animation = value; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

        private List<AnimationState> States
        {
            get
            {
                // A copy made by Instantiate starts with its own states.
                if (m_States != null && m_States.Count > 0 && m_States[0].owner != this)
                {
                    m_States = null;
                    m_Queue = new List<AnimationState>();
                }
                if (m_States == null)
                {
                    m_States = new List<AnimationState>();
                    if (m_Animations != null)
                    {
                        foreach (AnimationClip c in m_Animations)
                        {
                            if (c != null && Find(c.name) == null)
                            {
                                m_States.Add(new AnimationState(this, c, c.name));
                            }
                        }
                    }
                    if (m_Animation != null && Find(m_Animation.name) == null)
                    {
                        m_States.Add(new AnimationState(this, m_Animation, m_Animation.name));
                    }
                }
                return m_States;
            }
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState state in m_States)
            {
                if (state.name == name)
                {
                    return state;
                }
            }
            return null;
        }

        /// <summary>Brings the states' times up to date and starts queued clips when the playing ones end.</summary>
        private void Update()
        {
            List<AnimationState> states = States;
            foreach (AnimationState state in states)
            {
                state.Advance();
            }
            while (m_Queue.Count > 0 && !AnyEnabled())
            {
                AnimationState next = m_Queue[0];
                m_Queue.RemoveAt(0);
                next.time = 0f;
                next.enabled = true;
            }
        }

        private bool AnyEnabled()
        {
            foreach (AnimationState state in States)
            {
                if (state.enabled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The state of the named clip. A name without a clip gets a placeholder state with a one second clip, so callers never meet null.</summary>
        public AnimationState this[string name]
        {
            get
            {
                Update();
                // Unlike Unity, whose indexer gives null for a name that has no clip, this stub
                // creates and keeps such a state.
                return GetOrCreate(name);
            }
        }

        private AnimationState GetOrCreate(string name)
        {
            if (name == null)
            {
                return null;
            }
            AnimationState state = Find(name);
            if (state == null)
            {
                state = new AnimationState(this, new AnimationClip(name, 1f), name);
                m_States.Add(state);
            }
            return state;
        }

        public bool isPlaying
        {
            get
            {
                Update();
                return AnyEnabled() || m_Queue.Count > 0;
            }
        }

        public bool IsPlaying(string name)
        {
            Update();
            AnimationState state = Find(name);
            if (state != null && state.enabled)
            {
                return true;
            }
            foreach (AnimationState queued in m_Queue)
            {
                if (queued.name == name && queued.enabled)
                {
                    return true;
                }
            }
            return false;
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }

        public bool Play(PlayMode mode)
        {
            return m_Animation != null && Play(m_Animation.name, mode);
        }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            Update();
            // An unknown name gets a placeholder state here, so Play returns true; Unity returns
            // false when no clip has that name.
            AnimationState target = GetOrCreate(animation);
            if (target == null)
            {
                return false;
            }
            foreach (AnimationState state in States)
            {
                if (state != target && (mode == PlayMode.StopAll || state.layer == target.layer))
                {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
            if (!target.enabled)
            {
                target.time = target.speed < 0f ? target.length : 0f;
            }
            target.enabled = true;
            target.weight = 1f;
            return true;
        }

        public void CrossFade(string animation) { CrossFade(animation, 0.3f, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            // fadeLength is ignored and the switch is instant in this stub; Unity blends the
            // weights over fadeLength seconds.
            Play(animation, mode);
        }

        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }

        /// <summary>CompleteOthers: starts when the playing clips have ended; PlayNow: starts at once.</summary>
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            Update();
            AnimationState template = GetOrCreate(animation);
            if (template == null)
            {
                return null;
            }
            if (queue == QueueMode.PlayNow || !AnyEnabled())
            {
                Play(animation, mode);
                return template;
            }
            AnimationState queued = new AnimationState(this, template.clip, template.name);
            queued.speed = template.speed;
            queued.wrapMode = template.wrapMode;
            m_Queue.Add(queued);
            States.Add(queued);
            return queued;
        }

        public void Stop()
        {
            Update();
            m_Queue.Clear();
            foreach (AnimationState state in States)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public void Stop(string name)
        {
            Update();
            AnimationState state = Find(name);
            if (state != null)
            {
                state.enabled = false;
                state.time = 0f;
            }
            m_Queue.RemoveAll(s => s.name == name);
        }

        /// <summary>
        /// Empty body in this stub, so nothing is applied; Unity's Sample poses the object from the
        /// current state of the animations.
        /// </summary>
        public void Sample() { }

        public AnimationClip GetClip(string name)
        {
            List<AnimationState> states = States;
            AnimationState state = Find(name);
            return state != null ? state.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
            {
                return;
            }
            List<AnimationState> states = States;
            AnimationState existing = Find(newName);
            if (existing != null)
            {
                states.Remove(existing);
            }
            states.Add(new AnimationState(this, clip, newName));
        }

        public IEnumerator GetEnumerator()
        {
            Update();
            return new List<AnimationState>(States).GetEnumerator();
        }
    }
}
