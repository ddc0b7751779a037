using Lornevel;
using UnityEngine;

/// <summary>
/// Base animation controller for animated characters.
/// </summary>
public abstract class TT_BaseAnimationController : MonoBehaviour {
    /// <summary>
    /// Trigger names must match the parameters defined in the Animator controller, or SetTrigger
    /// has no effect.
    /// </summary>
    private static readonly string HitAnimationKey = "Hit";
    private static readonly string DisabledAnimationKey = "Disabled";

    public Animator animator;

    #region Unity events

    /// <summary>
    /// When the behaviour wakes, we start listening to the events that are fired.
    /// </summary>
    private void Awake() {
        // Every instance subscribes once in Awake, and OnDestroy below removes it, so a destroyed
        // character is never left in the messenger's listener list.
        Messenger.AddListener<TT_TimescaleUpdatedArgs>(TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated);
    }

    /// <summary>
    /// When the object is destroyed, we stop listening
    /// </summary>
    private void OnDestroy() {
        Messenger.RemoveListener<TT_TimescaleUpdatedArgs>(TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated);
    }

    #endregion

    #region Messages

    /// <summary>
    /// If the time scale gets updated, we update the animator's speed.
    /// </summary>
    /// <param name="args">The arguments about how much the timescale has been updated.</param>
    private void OnTimescaleUpdated(TT_TimescaleUpdatedArgs args) {
        // Animator speed follows the game timescale, so animations slow down and freeze along with
        // the movement that uses TT_Time.DeltaTime.
        animator.speed = args.newTimescale;
    }

    #endregion

    /// <summary>
    /// Do the animations for when a hit has been received.
    /// </summary>
    public void SetHit() {
        animator.SetTrigger(HitAnimationKey);
    }

    /// <summary>
    /// Do the animation for the disabled state.
    /// </summary>
    public void SetDisabled() {
        animator.SetTrigger(DisabledAnimationKey);
    }
}
