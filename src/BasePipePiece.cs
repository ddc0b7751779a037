using UnityEngine;
using System.Linq;

[RequireComponent(typeof(BasePathPreview))]
public class BasePipePiece : MonoBehaviour
{
    public static readonly float normalTraversalTime = 10f;
    public static readonly float solvedTraversalTime = 0.25f;

    /// <summary>
    /// Shared by all pieces; AdjustTraversalTime changes it for every piece at once.
    /// </summary>
    public static float traversalTime = 10f;

    public TraversalInfo[] traversals;
    public bool isStartNode = false;
    public bool isEndNode = false;
    public bool isInQueue = false;

    public PieceSlot Slot { get; set; }
    public BasePathPreview PathPreview { get; private set; }

    protected ConnectionLeiding entry;
    protected TraversalInfo currentTraversal;

    void Awake()
    {
        PathPreview = GetComponent<BasePathPreview>();
    }
    
    public bool TryStartPipe(ConnectionLeiding entryPoint)
    {
        // Refuses entries that no traversal on this piece accepts.
        if (GetExitPoint(entryPoint) == ConnectionLeiding.NONE) return false;

        // The first traversal that touches the entry wins if several do.
        currentTraversal = traversals.FirstOrDefault(t => entryPoint == t.a || entryPoint == t.b);
        entry = entryPoint;

        StartPipe(entryPoint);

        return true;
    }

    public ConnectionLeiding GetExitPoint(ConnectionLeiding entryPoint)
    {
        // Find matching traversal answer
        TraversalInfo match = traversals.FirstOrDefault(t => entryPoint == t.a || entryPoint == t.b);

        // No correct path
        if (match == null)
            return ConnectionLeiding.NONE;

        // Entry point is valid, but doesn't contains the entry
        if (entryPoint != match.a && entryPoint != match.b)
            return ConnectionLeiding.NONE;

        // A traversal joins two sides; entering at either one exits at the other.
        ConnectionLeiding exit = (entryPoint == match.a) ? match.b : match.a;

        return exit;
    }

    /// <summary>
    /// Push a 3d-visual traverse through the node. Keep in mind that the visual can still fail midway during its trajectory.
    /// </summary>
    /// <param name="entryPoint"></param>
    public virtual void StartPipe(ConnectionLeiding entryPoint)
    {
        // The base piece has no visual, so it completes straight away.
        Finished();
    }

    public virtual void ResetAnim()
    {}

    public void AdjustTraversalTime(float value)
    {
        traversalTime += value;
    }

    protected void Finished()
    {        
        // Relies on entry being set when the pipe is started; the exit is the other side of the
        // current traversal.
        Slot.OnTraversalDone((entry == currentTraversal.a) ? currentTraversal.b : currentTraversal.a);
    }

    public override string ToString()
    {
        return "Piece; Traversals : " + traversals.ItemsToString();
    }
}

[System.Serializable]
public class TraversalInfo{
	public ConnectionLeiding a;
	public ConnectionLeiding b;
    public GameObject water;
    public MoleGuide moleTunnelPiece;

	public override string ToString(){
		return  string.Format("[{0},{1}]",a,b);
	}

}
