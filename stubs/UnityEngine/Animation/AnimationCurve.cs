// Stand-in for the Unity engine: AnimationCurve (keys evaluated with Hermite interpolation, as Unity does).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        private List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve() { }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set
            {
                m_Keys = new List<Keyframe>(value ?? new Keyframe[0]);
                m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return m_Keys.Count; } }
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        private float WrapTime(float time)
        {
            float start = m_Keys[0].time;
            float end = m_Keys[m_Keys.Count - 1].time;
            float span = end - start;
            if (span <= 0f)
            {
                return start;
            }
            WrapMode mode = time < start ? preWrapMode : (time > end ? postWrapMode : WrapMode.Default);
            switch (mode)
            {
                case WrapMode.Loop:
                    return start + Mathf.Repeat(time - start, span);
                case WrapMode.PingPong:
                    return start + Mathf.PingPong(time - start, span);
                default:
                    return Mathf.Clamp(time, start, end);
            }
        }

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0)
            {
                return 0f;
            }
            if (m_Keys.Count == 1)
            {
                return m_Keys[0].value;
            }
            time = WrapTime(time);
            for (int i = 0; i < m_Keys.Count - 1; i++)
            {
                Keyframe k0 = m_Keys[i];
                Keyframe k1 = m_Keys[i + 1];
                if (time > k1.time)
                {
                    continue;
                }
                float dt = k1.time - k0.time;
                if (dt <= 0f)
                {
                    return k1.value;
                }
                if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
                {
                    return k0.value;
                }
                float t = (time - k0.time) / dt;
                float t2 = t * t;
                float t3 = t2 * t;
                float h00 = 2f * t3 - 3f * t2 + 1f;
                float h10 = t3 - 2f * t2 + t;
                float h01 = -2f * t3 + 3f * t2;
                float h11 = t3 - t2;
                // inWeight, outWeight and weightedMode are ignored, so weighted keys evaluate as
                // plain Hermite segments; Unity bends weighted segments by their weights.
                return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
            }
            return m_Keys[m_Keys.Count - 1].value;
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }
}
