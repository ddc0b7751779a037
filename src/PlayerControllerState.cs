using System.Collections;
using UnityEngine;

/// <summary>
/// One state of the player's state stack (PlayerController). The state is a component on the
/// player that the controller adds when it is pushed and removes when it is popped; only the state
/// on top is enabled and updated. A state decides which states may be pushed on top of it
/// (CanBeStackedBy), and is told when another state covers it (OnStateExitStack) and when it is
/// removed (OnStateExitPop).
/// </summary>
public class PlayerControllerState : MonoBehaviour
{
    /// <summary>
    /// Id of the suspended state (SuspendState), for SetState.
    /// </summary>
    public const short Suspended = PlayerStateType.Suspended;

    public PlayerControllerState() : base()
    {
    }

    /// <summary>
    /// The controller that runs this state.
    /// </summary>
    public PlayerController Controller { get; private set; }

    /// <summary>
    /// The settings given to SetState, or null.
    /// </summary>
    public IPlayerControllerStateParameters Parameters { get; private set; }

    /// <summary>
    /// The id the state was asked for by; the same as Id except for states that report another
    /// kind (the anti rain dance reports dancing).
    /// </summary>
    public short RequestedId { get; private set; }

    /// <summary>
    /// The kind of state (PlayerStateType).
    /// </summary>
    public virtual short Id
    {
        get { return PlayerStateType.NoState; }
    }

    public virtual bool IsIdle
    {
        get { return true; }
    }

    /// <summary>
    /// Whether the state with id otherState may be pushed on top of this one.
    /// </summary>
    public virtual bool CanBeStackedBy(short otherState)
    {
        return true;
    }

    /// <summary>
    /// Ends this state: it is removed from the controller's stack, the state under it goes on.
    /// </summary>
    public void Resolve()
    {
        if (Controller != null)
        {
            Controller.RemoveState(this);
        }
    }

    internal void Setup(PlayerController controller, short requestedId, IPlayerControllerStateParameters parameters)
    {
        Controller = controller;
        RequestedId = requestedId;
        Parameters = parameters;
    }

    /// <summary>
    /// True while OnStateStart runs. A state that ends itself there (for want of its parameters)
    /// has set nothing up, so it is not told OnStateExitPop.
    /// </summary>
    internal bool IsStarting { get; private set; }

    internal void StartState()
    {
        IsStarting = true;
        try
        {
            OnStateStart();
        }
        finally
        {
            IsStarting = false;
        }
    }

    protected virtual void OnStateStart()
    {
    }

    public virtual void OnStateUpdate()
    {
    }

    /// <summary>
    /// Another state was pushed on top of this one.
    /// </summary>
    public virtual void OnStateExitStack()
    {
    }

    /// <summary>
    /// This state is removed from the stack.
    /// </summary>
    public virtual void OnStateExitPop()
    {
    }

    public virtual void WalkTo(Vector3 position)
    {
    }

    public virtual void StopMovement()
    {
    }

    public virtual void PushUp(float force)
    {
    }

    public virtual void PlayCheerAnimation()
    {
    }

    public virtual IEnumerator PoseForPicture()
    {
        yield break;
    }
}
