// Stand-in for the Unity engine: WaitForSeconds, waits a span of scaled game time.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}
