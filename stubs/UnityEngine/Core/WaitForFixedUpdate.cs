// Stand-in for the Unity engine: WaitForFixedUpdate, resumes after the next FixedUpdate.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
