// Stand-in for the Unity engine: WaitForEndOfFrame, resumes at the end of the current frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
