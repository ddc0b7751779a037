// Stand-in for the Unity engine: AnimationClip (name, length and settings; no curves are played).
namespace UnityEngine
{
    public sealed class AnimationClip : Motion
    {
        [SerializeField] private float m_Length = 1f;
        [SerializeField] private float m_FrameRate = 60f;
        [SerializeField] private WrapMode m_WrapMode;
        [SerializeField] private bool m_Legacy;
        [SerializeField] private bool m_Looping;

        public AnimationClip() { }

        internal AnimationClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length { get { return m_Length; } }
        public float frameRate { get { return m_FrameRate; } set { m_FrameRate = value; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
        public bool legacy { get { return m_Legacy; } set { m_Legacy = value; } }
        public bool isLooping { get { return m_Looping || m_WrapMode == WrapMode.Loop; } }
        public bool empty { get { return false; } }
        public Bounds localBounds { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve)
        {
            if (curve != null && curve.length > 0)
            {
                m_Length = Mathf.Max(m_Length, curve[curve.length - 1].time);
            }
        }

        public void ClearCurves() { }
        public void EnsureQuaternionContinuity() { }
        public void SampleAnimation(GameObject go, float time) { }

        public void AddEvent(AnimationEvent evt)
        {
            AnimationEvent[] list = events;
            System.Array.Resize(ref list, list.Length + 1);
            list[list.Length - 1] = evt;
            events = list;
        }
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; } = string.Empty;
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public string functionName { get; set; } = string.Empty;
        public float time { get; set; }
        public SendMessageOptions messageOptions { get; set; }
    }
}
