// Stand-in for the Unity engine: Avatar.
namespace UnityEngine
{
    public class Avatar : Object
    {
    }
}
