// Stand-in for the Unity engine: Projector (keeps its settings).
namespace UnityEngine
{
    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
    }
}
