// Stand-in for the Unity engine: ParticleSystem (keeps its settings and play state; no particles are simulated).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }

    public sealed class ParticleSystem : Component
    {
        private enum State { Initial, Playing, Paused, Stopped }

        private State m_State = State.Initial;
        private float m_StartTime;
        private float m_PausedTime;
        private int m_Emitted;

        // Main module values.
        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal bool m_PlayOnAwake = true;
        internal int m_MaxParticles = 1000;
        internal float m_SimulationSpeed = 1f;
        internal MinMaxCurve m_StartSize = 1f;
        internal MinMaxCurve m_StartLifetime = 5f;
        internal MinMaxGradient m_StartColor = Color.white;

        // Emission module values.
        internal bool m_EmissionEnabled = true;
        internal MinMaxCurve m_RateOverTime = 10f;

        /// <summary>As in Unity: a system with playOnAwake starts when its object becomes live.</summary>
        internal override void StandInOnEnable()
        {
            if (m_PlayOnAwake && m_State != State.Playing)
            {
                Play(false);
            }
        }

        internal override void StandInOnDisable()
        {
            m_State = State.Stopped;
            m_Emitted = 0;
        }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        private float Elapsed { get { return (m_State == State.Paused ? m_PausedTime : Time.time - m_StartTime) * m_SimulationSpeed; } }

        /// <summary>
        /// Playing from Play() (or from becoming live when playOnAwake) until Stop(); a system that does not
        /// loop stops by itself once duration plus the particles' lifetime have passed.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                if (m_State != State.Playing)
                {
                    return false;
                }
                return m_Loop || Elapsed < m_Duration + m_StartLifetime.constantMax;
            }
        }

        public float time
        {
            get { return m_State == State.Initial || m_State == State.Stopped ? 0f : (m_Loop && m_Duration > 0f ? Elapsed % m_Duration : Mathf.Min(Elapsed, m_Duration)); }
            set { m_StartTime = Time.time - value / Mathf.Max(0.0001f, m_SimulationSpeed); }
        }

        private IEnumerable<ParticleSystem> Family(bool withChildren)
        {
            yield return this;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (child != this)
                    {
                        yield return child;
                    }
                }
            }
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Family(withChildren))
            {
                if (ps.m_State == State.Paused)
                {
                    ps.m_StartTime = Time.time - ps.m_PausedTime;
                }
                else if (!ps.isPlaying)
                {
                    ps.m_StartTime = Time.time;
                    ps.m_Emitted = 0;
                }
                ps.m_State = State.Playing;
            }
        }

        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        /// <summary>
        /// stopBehavior is ignored in this stub. Both values set each system to stopped and zero
        /// its emitted count at once. In Unity, StopEmitting lets the live particles finish their
        /// lifetime, and only StopEmittingAndClear removes them straight away.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem ps in Family(withChildren))
            {
                ps.m_State = State.Stopped;
                ps.m_Emitted = 0;
            }
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Family(withChildren))
            {
                if (ps.isPlaying)
                {
                    ps.m_PausedTime = Time.time - ps.m_StartTime;
                    ps.m_State = State.Paused;
                }
            }
        }

        public void Emit(int count)
        {
            m_Emitted = Mathf.Min(m_MaxParticles, m_Emitted + count);
            if (m_State != State.Playing)
            {
                m_State = State.Playing;
                m_StartTime = Time.time;
            }
        }

        public void Simulate(float t) { Simulate(t, true, true, true); }

        /// <summary>Moves the system to the given time and leaves it paused, as Unity does.</summary>
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            // fixedTimeStep is ignored in this stub, and the time is simply added. In Unity, a
            // true value advances the simulation in steps of the fixed time step.
            foreach (ParticleSystem ps in Family(withChildren))
            {
                float previous = restart || ps.m_State == State.Initial || ps.m_State == State.Stopped ? 0f : ps.m_PausedTime;
                ps.m_PausedTime = previous + t;
                ps.m_State = State.Paused;
            }
        }

        public struct MinMaxCurve
        {
            private float m_ConstantMin;
            private float m_ConstantMax;

            public MinMaxCurve(float constant)
            {
                mode = ParticleSystemCurveMode.Constant;
                m_ConstantMin = constant;
                m_ConstantMax = constant;
                curveMultiplier = 1f;
                curve = null;
                curveMin = null;
                curveMax = null;
            }

            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get { return m_ConstantMax; } set { m_ConstantMax = value; m_ConstantMin = value; } }
            public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            public AnimationCurve curveMin { get; set; }
            public AnimationCurve curveMax { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MinMaxGradient
        {
            private Color m_ColorMin;
            private Color m_ColorMax;

            public MinMaxGradient(Color color)
            {
                mode = ParticleSystemGradientMode.Color;
                m_ColorMin = color;
                m_ColorMax = color;
                gradient = null;
                gradientMin = null;
                gradientMax = null;
            }

            public MinMaxGradient(Gradient gradient) : this(Color.white)
            {
                mode = ParticleSystemGradientMode.Gradient;
                this.gradient = gradient;
            }

            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get { return m_ColorMax; } set { m_ColorMax = value; m_ColorMin = value; } }
            public Gradient gradient { get; set; }
            public Gradient gradientMin { get; set; }
            public Gradient gradientMax { get; set; }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }

            public static implicit operator MinMaxGradient(Gradient gradient)
            {
                return new MinMaxGradient(gradient);
            }
        }

        /// <summary>A view of the system's main settings: setting a value on it sets it on the system.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal MainModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public float duration { get { return m_ParticleSystem.m_Duration; } set { m_ParticleSystem.m_Duration = value; } }
            public bool loop { get { return m_ParticleSystem.m_Loop; } set { m_ParticleSystem.m_Loop = value; } }
            public bool playOnAwake { get { return m_ParticleSystem.m_PlayOnAwake; } set { m_ParticleSystem.m_PlayOnAwake = value; } }
            public int maxParticles { get { return m_ParticleSystem.m_MaxParticles; } set { m_ParticleSystem.m_MaxParticles = value; } }
            public float simulationSpeed { get { return m_ParticleSystem.m_SimulationSpeed; } set { m_ParticleSystem.m_SimulationSpeed = value; } }
            public MinMaxCurve startSize { get { return m_ParticleSystem.m_StartSize; } set { m_ParticleSystem.m_StartSize = value; } }
            public MinMaxGradient startColor { get { return m_ParticleSystem.m_StartColor; } set { m_ParticleSystem.m_StartColor = value; } }
        }

        /// <summary>A view of the system's emission settings: setting a value on it sets it on the system.</summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal EmissionModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled { get { return m_ParticleSystem.m_EmissionEnabled; } set { m_ParticleSystem.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return m_ParticleSystem.m_RateOverTime; } set { m_ParticleSystem.m_RateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return m_ParticleSystem.m_RateOverTime.constantMax; } set { m_ParticleSystem.m_RateOverTime.constantMax = value; } }
        }
    }
}
