// Stand-in for the Unity engine: Mesh (keeps vertex data; bounds and combining are computed).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector3[] m_Normals = new Vector3[0];
        private Vector2[] m_UV = new Vector2[0];
        private Color[] m_Colors = new Color[0];
        private List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

        public Mesh() { }

        internal Mesh CloneDeep()
        {
            Mesh copy = (Mesh)CloneShallow();
            copy.AssignNewInstanceID();
            copy.m_SubMeshes = new List<int[]>(m_SubMeshes);
            return copy;
        }

        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = value != null ? (Vector2[])value.Clone() : new Vector2[0]; } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = value != null ? (Color[])value.Clone() : new Color[0]; } }

        public Bounds bounds { get; set; }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value)
                {
                    m_SubMeshes.Add(new int[0]);
                }
                while (m_SubMeshes.Count > value && m_SubMeshes.Count > 0)
                {
                    m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
                }
            }
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            for (int i = 1; i < m_Vertices.Length; i++)
            {
                b.Encapsulate(m_Vertices[i]);
            }
            bounds = b;
        }

        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }

        /// <summary>Joins the given meshes' vertices (moved by each instance's matrix) and triangles.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> verts = new List<Vector3>();
            List<Vector3> norms = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<Color> cols = new List<Color>();
            List<int[]> subs = new List<int[]>();
            List<int> merged = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null)
                {
                    continue;
                }
                int offset = verts.Count;
                Vector3[] v = ci.mesh.m_Vertices;
                for (int i = 0; i < v.Length; i++)
                {
                    verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v[i]) : v[i]);
                    norms.Add(i < ci.mesh.m_Normals.Length ? (useMatrices ? ci.transform.MultiplyVector(ci.mesh.m_Normals[i]).normalized : ci.mesh.m_Normals[i]) : Vector3.zero);
                    uvs.Add(i < ci.mesh.m_UV.Length ? ci.mesh.m_UV[i] : Vector2.zero);
                    cols.Add(i < ci.mesh.m_Colors.Length ? ci.mesh.m_Colors[i] : Color.white);
                }
                int[] tris = ci.subMeshIndex >= 0 && ci.subMeshIndex < ci.mesh.m_SubMeshes.Count ? ci.mesh.m_SubMeshes[ci.subMeshIndex] : new int[0];
                int[] shifted = new int[tris.Length];
                for (int i = 0; i < tris.Length; i++)
                {
                    shifted[i] = tris[i] + offset;
                }
                if (mergeSubMeshes)
                {
                    merged.AddRange(shifted);
                }
                else
                {
                    subs.Add(shifted);
                }
            }
            m_Vertices = verts.ToArray();
            m_Normals = norms.ToArray();
            m_UV = uvs.ToArray();
            m_Colors = cols.ToArray();
            m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
            RecalculateBounds();
        }
    }
}
