// Stand-in for the Unity engine: AudioSettings (the DSP clock follows the frame driver's real time).
namespace UnityEngine
{
    public sealed class AudioSettings
    {

        public static double dspTime { get { return Time.realtimeSinceStartup; } }
    }
}
