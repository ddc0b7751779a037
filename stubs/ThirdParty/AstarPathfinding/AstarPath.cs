// Stand-in for the A* Pathfinding Project's AstarPath: the scene's pathfinding object; it builds no graphs.
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    /// <summary>The AstarPath of the loaded scene, or null when the scene has none.</summary>
    public static AstarPath active;

    private void Awake()
    {
        active = this;
    }

    private void OnDestroy()
    {
        if (active == this)
        {
            active = null;
        }
    }

    /// <summary>Rescans the graphs. The stand-in holds no graphs, so paths stay straight lines.</summary>
    public void Scan()
    {
    }
}
