// Stand-in for the Unity engine: Keyframe (a key of an AnimationCurve).
namespace UnityEngine
{
    public enum WeightedMode { None = 0, In = 1, Out = 2, Both = 3 }

    public struct Keyframe
    {
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
            inWeight = 1f / 3f;
            outWeight = 1f / 3f;
            weightedMode = WeightedMode.None;
            tangentMode = 0;
        }

        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public float inWeight { get; set; }
        public float outWeight { get; set; }
        public WeightedMode weightedMode { get; set; }
        public int tangentMode { get; set; }
    }
}
