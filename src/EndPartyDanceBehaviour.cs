/*
 * Keeps the player dancing while they stand within maxDistanceAway of this object and switches
 * them back to the default state once they move farther away. A coroutine that never ends checks
 * the distance once a second. The gizmo shows the same radius in the editor.
 */
using System.Collections;
using UnityEngine;
using Lornevel;

public class EndPartyDanceBehaviour : MonoBehaviour {
    /// <summary>
    /// The check is strict: with the default 5, a player exactly 5 units away still dances.
    /// </summary>
    public float maxDistanceAway = 5;
    /// <summary>
    /// This field is static, so every instance and every loop step yields the same wait object.
    /// </summary>
    private static readonly WaitForSeconds DanceCheckInterval = new WaitForSeconds(1);

    private IEnumerator Start() {
        // Checks once a second until the player exists and has an animator controller, since
        // SetState needs one.
        while (!MonoSingleton<GameController>.Instance.HasPlayer || MonoSingleton<GameController>.Instance.PlayerController.Animator == null ||
               MonoSingleton<GameController>.Instance.PlayerController.Animator.runtimeAnimatorController == null) {
            yield return DanceCheckInterval;
        }

        // The controller is fetched once, and the loop keeps this reference.
        PlayerController playerController = MonoSingleton<GameController>.Instance.PlayerController;
        while (true) {
            float playerDistance = Vector3.Distance(playerController.transform.position, transform.position);

            if (playerController.CurrentState != null) {
                // Only switches between Default and Dance, so any other player state is left
                // alone.
                if (playerDistance > maxDistanceAway) {
                    if (playerController.CurrentStateId == (int) PlayerController.PlayerState.Dance) {
                        playerController.SetState((int) PlayerController.PlayerState.Default);
                    }
                }
                else {
                    if (playerController.CurrentStateId == (int) PlayerController.PlayerState.Default) {
                        playerController.SetState((int) PlayerController.PlayerState.Dance);
                    }
                }
            }
            yield return DanceCheckInterval;
        }
    }

    public void OnDrawGizmos() {
        Gizmos.DrawWireSphere(transform.position, maxDistanceAway);
    }
}
