using UnityEngine;

/// <summary>
/// Base state class. Has some stuff in common between time thief and companions, but they have their own implementation and constants.
/// </summary>
public abstract class BaseAIState {

    /// <summary>
    /// The AI states have names to distinguish, and to be able to hook up transitions based on a hashed id.
    /// </summary>
    /// <value>The name of the state.</value>
    public abstract string Name { get; }

    /// <summary>
    /// Gets the time for next update. Each state has a minimum and maximum range, because
    /// if all behaviour updates with constant time, it gets a bit convoluted and heavy.
    /// (Also, spread out to balance performance in the frame update.)
    /// </summary>
    /// <returns>The time before the behaviour gets updated again.</returns>
    public float GetTimeForNextUpdate() {
        // Random.Range with floats includes both ends; with equal bounds, the same delay every
        // time.
        return Random.Range(MinimumTimeForUpdate, MaximumTimeForUpdate);
    }

    /// <summary>
    /// The minimum time to wait before updating again.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected abstract float MinimumTimeForUpdate { get; }

    /// <summary>
    /// The maximum time to wait before updating again.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected abstract float MaximumTimeForUpdate { get; }

    /// <summary>
    /// Gets the state name for the next state.
    /// </summary>
    /// <returns>The name of the next state.</returns>
    public abstract string GetNextState();

    /// <summary>
    /// Called when a state gets entered.
    /// </summary>
    public virtual void OnStateEnter() {

    }

    /// <summary>
    /// Called when a state gets exitted.
    /// </summary>
    public virtual void OnStateExit() {

    }

    /// <summary>
    /// Called when the state gets updated.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public virtual void OnStateUpdate(float deltaTime) {

    }
}
