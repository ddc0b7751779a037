/*
 * Arm that carries one garbage item in two phases. Grab and Drop only mark the item and fire
 * animator triggers, while OnGrab and OnDrop do the reparenting. OnGrab does nothing unless Grab
 * came first, and OnDrop does nothing unless OnGrab came first.
 */
using UnityEngine;

public class GarbageGameArm : MonoBehaviour
{
    public Transform grabAnchor;

    public Animator animator;

    private GarbageBehaviour _currentWaitingGarbage;
    private GarbageBehaviour _grabbedGarbage;

    public void Grab(GarbageBehaviour garbage)
    {
        _currentWaitingGarbage = garbage;
        _currentWaitingGarbage.Grab();
        animator.SetTrigger("Grab");
    }

    public void Drop()
    {
        animator.SetTrigger("Drop");
    }

    public void OnGrab()
    {
        if (_currentWaitingGarbage != null)
        {
            _grabbedGarbage = _currentWaitingGarbage;
            _grabbedGarbage.transform.SetParent(grabAnchor);

            _grabbedGarbage.transform.localPosition = Vector3.zero;

            _currentWaitingGarbage = null;
        }
    }

    public void OnDrop()
    {
        if (_grabbedGarbage != null)
        {
            // Hands the item to the arm's own parent instead of the anchor, so it stops following
            // the arm.
            _grabbedGarbage.transform.SetParent(transform.parent);
            _grabbedGarbage.Drop();
            _grabbedGarbage = null;
        }
    }
}
