/*
 * Broadcasts an enter or exit message carrying this object whenever the player's collider enters
 * or leaves this trigger; other colliders are ignored.
 */
using Lornevel;
using UnityEngine;

public class TriggerMessageArgs
{
    public GameObject triggerGameObject;
}

public class BroadcastingTrigger : MonoBehaviour 
{
    /// <summary>
    /// Message names that listeners subscribe to; both carry a TriggerMessageArgs.
    /// </summary>
    public static readonly string TriggerEntered = "trigger entered";
    public static readonly string TriggerExit = "trigger exit";

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == GameController.Instance.Player)
        {
            Messenger.Broadcast(TriggerEntered, new TriggerMessageArgs() { triggerGameObject = gameObject });
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == GameController.Instance.Player)
        {
            Messenger.Broadcast(TriggerExit, new TriggerMessageArgs() { triggerGameObject = gameObject });
        }
    }
}
