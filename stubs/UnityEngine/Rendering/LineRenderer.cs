// Stand-in for the Unity engine: LineRenderer (keeps its points, widths and colours).
namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        private Vector3[] m_Positions = new Vector3[2];

        public int positionCount
        {
            get { return m_Positions.Length; }
            set
            {
                Vector3[] next = new Vector3[System.Math.Max(0, value)];
                System.Array.Copy(m_Positions, next, System.Math.Min(m_Positions.Length, next.Length));
                m_Positions = next;
            }
        }

        [System.Obsolete("Use positionCount instead.")]
        public int numPositions { get { return positionCount; } set { positionCount = value; } }

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; }
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCornerVertices { get; set; }
        public int numCapVertices { get; set; }
        public LineTextureMode textureMode { get; set; }
        public LineAlignment alignment { get; set; }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return index >= 0 && index < m_Positions.Length ? m_Positions[index] : Vector3.zero;
        }

        public void SetPositions(Vector3[] positions)
        {
            if (positions == null)
            {
                return;
            }
            for (int i = 0; i < positions.Length && i < m_Positions.Length; i++)
            {
                m_Positions[i] = positions[i];
            }
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = System.Math.Min(positions.Length, m_Positions.Length);
            System.Array.Copy(m_Positions, positions, n);
            return n;
        }

        [System.Obsolete("Use positionCount instead.")]
        public void SetVertexCount(int count) { positionCount = count; }

        [System.Obsolete("Use startWidth and endWidth instead.")]
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        [System.Obsolete("Use startColor and endColor instead.")]
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
}
