using System.Collections;
using UnityEngine;

/// <summary>
///     Makes a character (usually) turn his/her head to look to other interesting characters.
///     See http://forum.unity3d.com/threads/rotate-the-players-head.20997/ for more inspiration on how to do this (if there would be a 3d character)
/// </summary>
/// <sizecoefficient>0.5</sizecoefficient>
public sealed class PlayerTurnHead : MonoBehaviour
{
    /// <summary>
    ///     Maximum distance to look at a target.
    /// </summary>
    public float fovDistance = 3f;

    /// <summary>
    ///     Property to only look to the front - otherwise the neck will be twisted
    /// </summary>
    private readonly float fovAngle = 65f;

    /// <summary>
    ///     Time interval in which the character should check if a new interesting looking target is available.
    /// </summary>
    private readonly WaitForSeconds attentionInterval = new WaitForSeconds(1f);

    /// <summary>
    ///     Speed with which to look to a target (normal state).
    /// </summary>
    private readonly float tweenSpeed = 2f;

    /// <summary>
    ///     Tween 'back' speed.
    /// </summary>
    public float tweenBackSpeed = -10f;

    /// <summary>
    ///     Neck/head offset rotation.
    /// </summary>
    public Vector3 offsetRotation = new Vector3(180f, 90f, 90f);

    /// <summary>
    ///     Look at eyes of interesting target (not middle)
    /// </summary>
    private readonly Vector3 lookOffset = new Vector3(0f, -0.5f, 0f);
    private readonly Vector3 up = Vector3.up;
    /// <summary>
    ///     Should be true for spine flips.
    /// </summary>
    public bool invertLocalYUp = false;

    private float tweenTime = 0f;

    private Transform _targetHeadTransform = null;
    private Transform _targetTransform = null;
    private Transform head = null;

    /// <summary>
    ///     Note:
    ///     in the standard meshes/Lornevels the bone that should be used is called "head".
    /// </summary>
    private void Start()
    {
        // When no child named "head" exists, head stays null and LateUpdate does nothing.
        head = transform.FindChildRecursively("head");
        StartCoroutine(CheckWhatsInteresting());
    }

    /// <summary>
    ///     Returns true if the target to look at is active, close enough and in front of this character.
    /// </summary>
    private bool CanSeeTarget
    {
        get
        {
            // The target must be active, within fovDistance, and less than fovAngle (65 degrees)
            // from this character's forward direction.
            return _targetHeadTransform.gameObject.activeSelf &&  Vector3.Distance(_targetHeadTransform.position, transform.position) <= fovDistance &&
                Vector3.Angle(_targetHeadTransform.position - transform.position, transform.forward) < fovAngle;
        }
    }

    /// <summary>
    ///     Main update that will rotate the head to look at an interesting target.
    /// </summary>
    private void LateUpdate()
    {
        if (head == null || _targetHeadTransform == null) return;

        // tweenTime runs from 0 to 1; seeing the target raises it at 2 per second (half a second
        // to turn), otherwise it falls at tweenBackSpeed, which is -10 by default, so the head
        // returns in a tenth of a second.
        tweenTime = Mathf.Clamp(tweenTime + Time.deltaTime * (CanSeeTarget ? tweenSpeed : tweenBackSpeed), 0f, 1f); // rotate speed

        Vector3 localYUp = head.up;
        // Base point one unit along the head's up axis, or the opposite way when invertLocalYUp is
        // set; at tweenTime 0 the head looks at this point.
        Vector3 headPos = head.position + (invertLocalYUp ? -localYUp : localYUp);
        Vector3 tgtPos = _targetHeadTransform.position + lookOffset;
        // Blends the look point from that base point toward the target's eyes, e.g. tweenTime 0.5
        // looks halfway between them.
        Vector3 pos = (tgtPos - headPos) * tweenTime + headPos;
        head.LookAt(pos, up);
        // The offset rotation is applied after LookAt to line the bone's axes up with its look
        // direction.
        head.Rotate(offsetRotation);
    }

    /// <summary>
    ///     Periodically finds the closest interesting target to look at in terms of distance to this character.
    /// </summary>
    /// <returns>
    ///     A Coroutine is returned.
    /// </returns>
    private IEnumerator CheckWhatsInteresting()
    {
        // The loop runs while the object is active and checks for a target once per attention
        // interval.
        while (gameObject.activeSelf)
        {
            yield return attentionInterval;
            Transform newTarget = GameController.Story.ActorMan.GetClosestInterestingObject(fovDistance);
            if (newTarget != null)
            {
                // The head transform is only looked up when the target changes; a target without
                // ActorInfo leaves the previous head transform in place.
                if (newTarget != _targetTransform)
                {
                    _targetTransform = newTarget;
                    ActorInfo ai = newTarget.gameObject.GetComponent<ActorInfo>();
                    if (ai != null)
                        _targetHeadTransform = ai.HeadBone;
                }
            }
            else
            {
                // Clearing both fields makes LateUpdate stop rotating the head right away.
                _targetHeadTransform = null;
                _targetTransform = null;
            }
        }
    }
}
