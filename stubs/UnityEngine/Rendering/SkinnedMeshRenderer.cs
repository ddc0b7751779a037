// Stand-in for the Unity engine: SkinnedMeshRenderer (keeps its mesh, bones and bounds).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public Bounds localBounds { get; set; }

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            local = localBounds;
            return true;
        }
    }
}
