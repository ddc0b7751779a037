// Stand-in for the Unity engine: AnimationState (the play state of one clip in an Animation; time follows Time.time).
namespace UnityEngine
{
    public sealed class AnimationState : TrackedReference
    {
        private bool m_Enabled;
        private float m_Time;
        private float m_LastUpdate;
        private WrapMode m_WrapMode;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.owner = owner;
            this.clip = clip;
            this.name = name;
            speed = 1f;
            weight = 1f;
            m_WrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        internal Animation owner { get; private set; }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        /// <summary>
        /// Setting speed does not update time first, so the new speed also scales time that passed
        /// before the change; Unity applies it from the next frame.
        /// </summary>
        public float speed { get; set; }
        public float weight { get; set; }
        public int layer { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        internal WrapMode EffectiveWrapMode
        {
            get
            {
                if (m_WrapMode != WrapMode.Default)
                {
                    return m_WrapMode;
                }
                return owner != null && owner.wrapMode != WrapMode.Default ? owner.wrapMode : WrapMode.Once;
            }
        }

        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

        /// <summary>Brings time up to Time.time; a state that does not loop stops (and rewinds) at its end.</summary>
        internal void Advance()
        {
            float now = Time.time;
            if (m_Enabled)
            {
                m_Time += (now - m_LastUpdate) * speed;
                WrapMode mode = EffectiveWrapMode;
                if ((mode == WrapMode.Once) && (speed >= 0f ? m_Time >= length : m_Time <= 0f))
                {
                    m_Enabled = false;
                    m_Time = 0f;
                }
            }
            m_LastUpdate = now;
        }

        public bool enabled
        {
            get { Advance(); return m_Enabled; }
            set { Advance(); m_Enabled = value; }
        }

        public float time
        {
            get { Advance(); return m_Time; }
            set { Advance(); m_Time = value; }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists)
        {
            // Only null is false here; Unity also gives false once the native state is gone.
            return (object)exists != null;
        }
    }
}
