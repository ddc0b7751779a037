// Stand-in for the Unity engine: MeshFilter (the mesh of a MeshRenderer).
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
        private Mesh m_SharedMesh;
        private bool m_OwnsMesh;

        public Mesh sharedMesh
        {
            get { return m_SharedMesh; }
            set { m_SharedMesh = value; m_OwnsMesh = false; }
        }

        /// <summary>As in Unity, reading mesh gives this filter its own copy of the shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (!m_OwnsMesh)
                {
                    m_SharedMesh = m_SharedMesh != null ? m_SharedMesh.CloneDeep() : new Mesh();
                    m_OwnsMesh = true;
                }
                return m_SharedMesh;
            }
            set
            {
                m_SharedMesh = value;
                m_OwnsMesh = true;
            }
        }
    }
}
