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

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public bool loop { get; set; }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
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
    }
}
