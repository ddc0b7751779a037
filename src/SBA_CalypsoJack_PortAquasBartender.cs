/*
 * Awake looks up the bar door trigger and the bar trigger in the loaded scene, takes the door's
 * animator and the bar's path from them, and lets Jack's child colliders pass through the door's
 * blocking collider. StartWalking picks a direction and end node depending on which trigger
 * message arrived. Update then steers toward one waypoint at a time; at the end node it snaps Jack
 * onto it and closes the door.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

/// <summary>
/// Walks Jack along the bar path, opening the door, when the player enters or leaves the bar trigger.
/// </summary>
public class SBA_CalypsoJack_PortAquasBartender : DefaultStoryBehaviour
{
    /// <summary>
    /// This is compared with a squared distance, so a waypoint counts as reached within about 0.71
    /// units, the square root of 0.5.
    /// </summary>
    private static readonly float waypointTresholdSquared = 0.5f;
    /// <summary>
    /// Only sent to the animator's Speed parameter; Update changes the position itself only by the
    /// final snap.
    /// </summary>
    private static readonly float walkSpeed = 0.5f;

    private Animator _barDoorAnimator;

    private iTweenPathX _path;

    private bool _isWalking;

    private int _lastWaypointIndex;
    private int _waypointIndex;

    private int _shift;

    private void Awake()
    {
        Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, PlayerApproachBar);
        Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerExit, PlayerAwayFromBar);

        // Both lookups expect one instance of each trigger type to be present in the scene when
        // Awake runs.
        CalypsoBarDoorTrigger barDoorTrigger = GameObject.FindObjectOfType<CalypsoBarDoorTrigger>();
        _barDoorAnimator = barDoorTrigger.anim;

        CalypsosBarTrigger barTrigger = GameObject.FindObjectOfType<CalypsosBarTrigger>();
        _path = barTrigger.path;

        Collider[] colliders = GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders)
        {
            Physics.IgnoreCollision(c, barDoorTrigger.blockingCollider);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, PlayerApproachBar);
        Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerExit, PlayerAwayFromBar);
    }

    /// <summary>
    /// Only the bar trigger's messages start the walk; other triggers in the scene are ignored.
    /// </summary>
    private void PlayerApproachBar(TriggerMessageArgs args)
    {
        if (args.triggerGameObject.GetComponent<CalypsosBarTrigger>() == null)
            return;
        StartWalking(true);
    }

    private void PlayerAwayFromBar(TriggerMessageArgs args)
    {
        if (args.triggerGameObject.GetComponent<CalypsosBarTrigger>() == null)
            return;
        StartWalking(false);
    }

    private void StartWalking(bool outside)
    {
        _barDoorAnimator.SetBool("Open", true);
        int lastIndex = _path.nodes.Count - 1;

        this._waypointIndex = outside ? 0 : lastIndex;
        this._lastWaypointIndex = outside ? lastIndex : 0;

        this._shift = outside ? 1 : -1;

        // Example with four nodes: entering gives index 0, end 3 and shift +1, so this step makes
        // node 1 the first target, then 2, then 3. Leaving starts at 3, so the first target is 2
        // and the walk ends at node 0.
        _waypointIndex += _shift;

        _isWalking = true;
    }

    private void Update()
    {
        if (!_isWalking)
            return;

        animator.SetFloat("Speed", walkSpeed);
        Vector3 offsetToWaypoint = _path.nodes[_waypointIndex] - transform.position;
        transform.forward = offsetToWaypoint;

        // Until Jack is within the threshold, each frame only turns him toward the current target.
        if ((offsetToWaypoint).sqrMagnitude < waypointTresholdSquared)
        {
            if (_waypointIndex == _lastWaypointIndex)
            {
                animator.SetFloat("Speed", 0.0f);
                _barDoorAnimator.SetBool("Open", false);
                // Jack is snapped exactly onto the end node before stopping.
                transform.position = _path.nodes[_lastWaypointIndex];
                _isWalking = false;
            }

            // This step also runs after the end node is reached; Update does nothing while not
            // walking, and StartWalking resets both indices before the next walk.
            _waypointIndex += _shift;
        }
    }
}
