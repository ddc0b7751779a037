using UnityEngine;

/// <summary>
/// Base of the actors in the time-thief battle: each moves with the movement component on its
/// object, which it finds on Awake and can switch off.
/// </summary>
public abstract class TT_Actor : MonoBehaviour
{
    protected TT_BaseMovement _movement;

    protected virtual void Awake()
    {
        _movement = GetComponent<TT_BaseMovement>();
    }

    /// <summary>
    /// Stops the actor moving for good, for example once it has been taken down.
    /// </summary>
    protected void DisableMovement()
    {
        if (_movement != null)
        {
            _movement.enabled = false;
        }
    }
}
