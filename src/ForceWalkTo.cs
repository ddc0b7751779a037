/*
 * When the player enters this trigger, drives the player controller to walk to the destination
 * position.
 */
using Lornevel;
using UnityEngine;

public class ForceWalkTo : MonoBehaviour {

    public Transform destination;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
        {
            var playerController = MonoSingleton<GameController>.Instance.PlayerController;
            // The controller is only used when it is not already suspended; it is suspended, sent
            // walking, then resumed in that order.
            if (!playerController.Suspended)
            {
                playerController.Suspend(0f);
                playerController.WalkTo(destination.position);
                playerController.Resume();
            }
        }
    }
}
