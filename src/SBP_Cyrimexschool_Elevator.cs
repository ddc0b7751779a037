using UnityEngine;

/// <summary>
/// The elevator of Cyrimex school, also used for the shrine elevator in Metsa. A player who
/// arrives from above finds it up: ForceElevatorUp puts it there at once, without the ride.
/// </summary>
public class SBP_Cyrimexschool_Elevator : MonoBehaviour
{
    private static readonly string InstantUpTrigger = "InstantUp";

    /// <summary>
    /// The elevator's animator; the one on this object when unset.
    /// </summary>
    public Animator elevatorAnimator;

    public void ForceElevatorUp()
    {
        Animator animator = elevatorAnimator != null ? elevatorAnimator : GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger(InstantUpTrigger);
        }
    }
}
