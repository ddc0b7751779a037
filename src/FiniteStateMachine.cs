using System.Collections.Generic;

/// <summary>
/// The stack of the player's states (PlayerController). The state on top runs; pushing covers it
/// (OnStateExitStack) and popping removes it (OnStateExitPop) and lets the one below run again.
/// </summary>
public class FiniteStateMachine
{
    /// <summary>
    /// State ids of the movement modes scenes switch between.
    /// </summary>
    public static class FsmState
    {
        public const short Walk = PlayerStateType.Default;
        public const short Underwater = PlayerStateType.Diving;
    }

    private readonly List<PlayerControllerState> stack = new List<PlayerControllerState>();

    public PlayerControllerState Current
    {
        get { return stack.Count > 0 ? stack[stack.Count - 1] : null; }
    }

    public int Count
    {
        get { return stack.Count; }
    }

    /// <summary>
    /// The states from the bottom of the stack to the top.
    /// </summary>
    public IList<PlayerControllerState> States
    {
        get { return stack.AsReadOnly(); }
    }

    public bool CanPush(short stateId)
    {
        PlayerControllerState current = Current;
        return current == null || current.CanBeStackedBy(stateId);
    }

    public void Push(PlayerControllerState state)
    {
        PlayerControllerState covered = Current;
        if (covered != null)
        {
            covered.OnStateExitStack();
            covered.enabled = false;
        }
        stack.Add(state);
        state.enabled = true;
        state.StartState();
    }

    /// <summary>
    /// Puts a state at the bottom of the stack. It starts, and when other states are above it, it
    /// is covered by them at once.
    /// </summary>
    public void PushBottom(PlayerControllerState state)
    {
        if (stack.Count == 0)
        {
            Push(state);
            return;
        }
        stack.Insert(0, state);
        state.enabled = true;
        state.StartState();
        state.OnStateExitStack();
        state.enabled = false;
    }

    /// <summary>
    /// Removes the top state and returns it; the one below runs again.
    /// </summary>
    public PlayerControllerState Pop()
    {
        PlayerControllerState top = Current;
        if (top != null)
        {
            Remove(top);
        }
        return top;
    }

    /// <summary>
    /// Removes a state wherever it is in the stack.
    /// </summary>
    public void Remove(PlayerControllerState state)
    {
        int index = stack.IndexOf(state);
        if (index < 0)
        {
            return;
        }
        bool wasCurrent = index == stack.Count - 1;
        stack.RemoveAt(index);
        if (!state.IsStarting)
        {
            state.OnStateExitPop();
        }
        if (wasCurrent && Current != null)
        {
            Current.enabled = true;
        }
    }
}
