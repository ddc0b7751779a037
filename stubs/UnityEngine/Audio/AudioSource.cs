// Stand-in for the Unity engine: AudioSource (keeps its settings and play state; nothing is heard).
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private enum State { Initial, Playing, Paused, Stopped }

        private State m_State = State.Initial;
        private float m_StartTime;
        private float m_PausedPosition;
        private float m_OneShotEnd = -1f;
        private float m_Pitch = 1f;
        private float m_Volume = 1f;

        public AudioClip clip { get; set; }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = Mathf.Clamp(value, -3f, 3f); } }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerPause { get; set; }
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        private static float Now { get { return Time.unscaledTime; } }

        private float Speed { get { return Math.Abs(m_Pitch) > 0.0001f ? Math.Abs(m_Pitch) : 0.0001f; } }

        /// <summary>As in Unity: a source with playOnAwake starts when it becomes enabled on a live object.</summary>
        internal override void StandInOnEnable()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        internal override void StandInOnDisable()
        {
            Pause();
        }

        private float RawPosition
        {
            get
            {
                if (m_State == State.Paused)
                {
                    return m_PausedPosition;
                }
                if (m_State != State.Playing)
                {
                    return 0f;
                }
                return Math.Max(0f, Now - m_StartTime) * Speed;
            }
        }

        /// <summary>True while the clip plays (until its length has passed, or forever when looping) or a one-shot is still sounding.</summary>
        public bool isPlaying
        {
            get
            {
                if (AudioListener.pause && !ignoreListenerPause)
                {
                    return m_State == State.Playing || m_OneShotEnd > Now;
                }
                if (m_OneShotEnd > Now)
                {
                    return true;
                }
                if (m_State != State.Playing || clip == null)
                {
                    return false;
                }
                return loop || RawPosition < clip.length;
            }
        }

        public float time
        {
            get
            {
                float length = clip != null ? clip.length : 0f;
                float position = RawPosition;
                if (length <= 0f)
                {
                    return 0f;
                }
                return loop ? position % length : Math.Min(position, length);
            }
            set
            {
                float position = Math.Max(0f, value);
                if (m_State == State.Paused)
                {
                    m_PausedPosition = position;
                }
                else
                {
                    m_StartTime = Now - position / Speed;
                }
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            m_State = State.Playing;
            m_StartTime = Now;
        }

        [Obsolete("Delay has been deprecated. Use PlayDelayed instead.")]
        public void Play(ulong delay)
        {
            PlayDelayed(delay / 44100f);
        }

        public void PlayDelayed(float delay)
        {
            if (clip == null)
            {
                return;
            }
            m_State = State.Playing;
            m_StartTime = Now + Math.Max(0f, delay);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                return;
            }
            m_OneShotEnd = Math.Max(m_OneShotEnd, Now + clip.length / Speed);
        }

        public void Stop()
        {
            m_State = State.Stopped;
            m_PausedPosition = 0f;
            m_OneShotEnd = -1f;
        }

        public void Pause()
        {
            if (m_State == State.Playing)
            {
                m_PausedPosition = RawPosition;
                m_State = State.Paused;
            }
        }

        /// <summary>
        /// Unity fills samples with the spectrum of the audio that is playing. Here the array is
        /// always zeroed, and channel and window are ignored.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples, 0, samples.Length);
        }
    }
}
