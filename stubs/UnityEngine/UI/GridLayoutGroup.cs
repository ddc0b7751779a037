// Stand-in for the Unity engine: GridLayoutGroup (places children in a grid of cells).
namespace UnityEngine.UI
{
    /// <summary>
    /// Cells are placed from the left and top padding only: start corner and child alignment are
    /// not applied, and CalculateLayoutInputVertical is empty, so no minimum or preferred height is
    /// set, unlike Unity.
    /// </summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }

        public override void CalculateLayoutInputVertical() { }
        public override void SetLayoutHorizontal() { SetCellsAlongAxis(0); }
        public override void SetLayoutVertical() { SetCellsAlongAxis(1); }

        private int ColumnCount(int childCount)
        {
            if (m_Constraint == Constraint.FixedColumnCount)
            {
                return m_ConstraintCount;
            }
            if (m_Constraint == Constraint.FixedRowCount)
            {
                return Mathf.CeilToInt(childCount / (float)m_ConstraintCount - 0.001f);
            }
            float width = rectTransform.rect.width;
            return Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
        }

        private void SetCellsAlongAxis(int axis)
        {
            var children = rectChildren;
            int count = children.Count;
            if (count == 0)
            {
                return;
            }
            int columns = Mathf.Max(1, ColumnCount(count));
            for (int i = 0; i < count; i++)
            {
                int column = m_StartAxis == Axis.Horizontal ? i % columns : i / Mathf.Max(1, Mathf.CeilToInt(count / (float)columns));
                int row = m_StartAxis == Axis.Horizontal ? i / columns : i % Mathf.Max(1, Mathf.CeilToInt(count / (float)columns));
                if (axis == 0)
                {
                    SetChildAlongAxis(children[i], 0, padding.left + (cellSize.x + spacing.x) * column, cellSize.x);
                }
                else
                {
                    SetChildAlongAxis(children[i], 1, padding.top + (cellSize.y + spacing.y) * row, cellSize.y);
                }
            }
        }
    }
}
