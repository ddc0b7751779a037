using UnityEngine;

/// <summary>
/// This is the controller which moves the sheep
/// NOTE : interpolation needs to be turned on for this to happen
/// </summary>
public class SheepMover : MonoBehaviour
{
    public float SpeedIncreaser = 5f;
    public GameObject handOpen;
    public GameObject handClosed;
    public Vector3 sheepOffset = new Vector3(0,45,0);
    public DreamsController controller;
    public Transform lineJoint;
    
    Vector3 _goal;
    LineRenderer _line;

    public bool HandIsClosed { get { return handClosed.activeInHierarchy; } }

    /// <summary>
    /// While the hand is closed the goal follows the pointer plus sheepOffset; otherwise it steps
    /// toward _goal at SpeedIncreaser units per second.
    /// </summary>
    public Vector3 Goal
    {
        get
        {
            if (HandIsClosed)
            {
                Vector3 mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                mousePosition = new Vector3(mousePosition.x, mousePosition.y, this.transform.position.z);
                return mousePosition + sheepOffset;
            }

            return Vector3.MoveTowards(transform.position, // the current position
                                       _goal,    // the end position of the movement
                                       Time.deltaTime * SpeedIncreaser); // the speed of the movement. Time.deltaTime is used to make the movement smooth;
        }
    }

    void Awake()
    {
        _line = GetComponent<LineRenderer>();
        // _goal is set only here, so with the hand open the mover stays where it started.
        _goal = transform.position;        
    }

    void Update()
    {
        if (controller.GameInProgress)        
        {
            Vector3 newPosition = Goal;
            // Position is updated before the button checks, so the hand sprite changes one frame
            // after the move that used the old state.
            transform.position = newPosition;

            if (Input.GetMouseButtonDown(0))
            {
                ShowClosedHand();
            }
            if (Input.GetMouseButtonUp(0))
            {
                ShowOpenHand();
            }

            // The line is drawn from lineJoint to the new position only if a LineRenderer exists
            // on this object.
            if (_line != null)
            {
                Vector3[] positions = { lineJoint.position, newPosition };
                _line.SetPositions(positions);
            }
        }
    }

    void ShowOpenHand()
    {
        handOpen.SetActive(true);
        handClosed.SetActive(false);
    }

    void ShowClosedHand()
    {
        handOpen.SetActive(false);
        handClosed.SetActive(true);
    }
}
