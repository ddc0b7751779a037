// Stand-in for the Unity engine: SkinnedMeshRenderer (keeps its mesh, bones and bounds).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        private readonly System.Collections.Generic.Dictionary<int, float> m_BlendShapeWeights = new System.Collections.Generic.Dictionary<int, float>();

        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public Bounds localBounds { get; set; }
        public SkinQuality quality { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public bool skinnedMotionVectors { get; set; } = true;

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            local = localBounds;
            return true;
        }

        public float GetBlendShapeWeight(int index) { float w; return m_BlendShapeWeights.TryGetValue(index, out w) ? w : 0f; }
        public void SetBlendShapeWeight(int index, float value) { m_BlendShapeWeights[index] = value; }

        public void BakeMesh(Mesh mesh)
        {
            if (mesh == null || sharedMesh == null)
            {
                return;
            }
            mesh.Clear();
            mesh.vertices = sharedMesh.vertices;
            mesh.normals = sharedMesh.normals;
            mesh.uv = sharedMesh.uv;
            mesh.triangles = sharedMesh.triangles;
            mesh.RecalculateBounds();
        }
    }
}
