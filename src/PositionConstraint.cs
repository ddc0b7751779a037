/*
 * Makes this object follow another object's position each frame, either by copying it (optionally
 * keeping the gap measured at start) or, in inverse mode, by turning the target's Z movement into
 * a rise or fall in Y.
 */
using UnityEngine;

public class PositionConstraint : MonoBehaviour
{
    public GameObject toCopy;
    public bool offset;
    public bool inverseZtoY = false;

    private Vector3 myPosition;
    private Vector3 toCopyOffset;

    // Use this for initialization
    void Start()
    {
        myPosition = transform.position;
        // Subtracting this target-minus-start gap keeps the first separation. Example: this at
        // (0,0,0) and target at (2,0,0) give (2,0,0), so a target at (3,0,0) puts this at (1,0,0).
        toCopyOffset = toCopy.transform.position - myPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (!toCopy)
        {
            return;
        }
        if(!inverseZtoY)
        {
            transform.position = toCopy.transform.position - ( offset ? toCopyOffset : Vector3.zero );
        }
        else
        {
            // X and Z stay at their start values. Y rises by the target's Z travel. Example: with
            // offset, a target Z moving from 2 to 5 gives start y plus 3.
            transform.position = new Vector3(myPosition.x, myPosition.y + (toCopy.transform.position.z - myPosition.z) - (offset ? toCopyOffset.z : 0.0f), myPosition.z);
        }
    }
}
