using Anima2D;
using UnityEngine;

/// <summary>
/// The bell the cannon shoots. Once fired it flies along Dir in the grid's space, bounces off the
/// grid's side edges, and sticks to the grid where it touches a bell or reaches the top row; the
/// grid then takes it over as a grid bell and this one is removed.
/// </summary>
public class OxiBellsBulletBell : MonoBehaviour
{
    private static readonly string AnimStateParameter = "State";

    /// <summary>
    /// Speed in grid units per second.
    /// </summary>
    public float speed = 2.5f;

    private OxiBellsColor _color;
    private SpriteMeshInstance _spriteMesh;
    private Animator _animator;
    private bool _stuck;

    /// <summary>
    /// Direction of flight, set by the cannon when it fires.
    /// </summary>
    public Vector3 Dir { get; set; }

    public bool IsFired { get; set; }

    public OxiBellsColor Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
            if (_spriteMesh != null)
            {
                _spriteMesh.spriteMesh = OxiBellsController.Instance.GetBellSpriteMesh((int)_color);
                // The Oxi bell is drawn in front of the others, as on the grid.
                _spriteMesh.sortingOrder = _color == OxiBellsColor.Oxi ? 1 : 0;
            }
            if (_animator != null)
            {
                _animator.SetBool("IsOxi", _color == OxiBellsColor.Oxi);
            }
        }
    }

    void Awake()
    {
        _spriteMesh = GetComponentInChildren<SpriteMeshInstance>();
        _animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Sets the bell's animation state: 0 waiting to be fired, 1 flying.
    /// </summary>
    public void SetAnimState(int state)
    {
        if (_animator != null)
        {
            _animator.SetInteger(AnimStateParameter, state);
        }
    }

    void Update()
    {
        if (!IsFired || _stuck)
        {
            return;
        }
        OxiBellsGrid grid = OxiBellsController.Instance.Grid;
        float distance = speed * Time.deltaTime;
        // Small steps, so a fast bell cannot pass through a bell in one frame.
        float step = OxiBellsGrid.bellHorizontalDistance / 4f;
        while (distance > 0f && !_stuck)
        {
            float move = Mathf.Min(step, distance);
            distance -= move;
            transform.localPosition += Dir.normalized * move;
            Bounce();
            CheckStick(grid);
        }
    }

    /// <summary>
    /// The side edges are the centres of the outer bells of a wide row.
    /// </summary>
    private void Bounce()
    {
        Vector3 pos = transform.localPosition;
        float right = OxiBellsGrid.bellHorizontalDistance * (OxiBellsGrid.wideRowWidth - 1);
        if ((pos.x < 0f && Dir.x < 0f) || (pos.x > right && Dir.x > 0f))
        {
            Dir = new Vector3(-Dir.x, Dir.y, Dir.z);
        }
    }

    private void CheckStick(OxiBellsGrid grid)
    {
        Vector3 pos = transform.localPosition;
        OxiBellsGridBell nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (OxiBellsGridBell bell in grid.GetComponentsInChildren<OxiBellsGridBell>())
        {
            if (bell.IsDestroyed)
            {
                continue;
            }
            float d = (bell.transform.localPosition - pos).magnitude;
            if (d < nearestDistance)
            {
                nearestDistance = d;
                nearest = bell;
            }
        }

        if (nearest != null && nearestDistance < OxiBellsGrid.bellHorizontalDistance)
        {
            Stick(grid, SpotNextTo(nearest, pos));
        }
        else if (pos.y >= 0f)
        {
            Stick(grid, new OxiBellsBellHitArgs(0, Mathf.RoundToInt(pos.x / OxiBellsGrid.bellHorizontalDistance), _color, true));
        }
    }

    /// <summary>
    /// The grid spot at pos, counted from a bell already on the grid: rows alternate between wide
    /// and thin, and thin rows are shifted half a bell to the right.
    /// </summary>
    private OxiBellsBellHitArgs SpotNextTo(OxiBellsGridBell bell, Vector3 pos)
    {
        Vector3 bellPos = bell.transform.localPosition;
        int rowDiff = Mathf.RoundToInt((bellPos.y - pos.y) / OxiBellsGrid.bellVerticalDistance);
        int row = bell.Row + rowDiff;
        bool isWide = rowDiff % 2 == 0 ? bell.IsInWideRow : !bell.IsInWideRow;
        float shift = 0f;
        if (isWide != bell.IsInWideRow)
        {
            shift = isWide ? OxiBellsGrid.rowOffset : -OxiBellsGrid.rowOffset;
        }
        int column = bell.Column + Mathf.RoundToInt((pos.x - bellPos.x + shift) / OxiBellsGrid.bellHorizontalDistance);
        return new OxiBellsBellHitArgs(Mathf.Max(0, row), Mathf.Max(0, column), _color, isWide);
    }

    private void Stick(OxiBellsGrid grid, OxiBellsBellHitArgs spot)
    {
        _stuck = true;
        IsFired = false;
        grid.AddBellToGrid(spot);
        Destroy(gameObject);
    }
}
