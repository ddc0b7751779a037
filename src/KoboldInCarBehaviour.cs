/*
 * Pauses the car's iTween motion and its wheel rotation while the player is within
 * minDistanceToPlayer, and resumes both once the player moves away.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class KoboldInCarBehaviour : MonoBehaviour {
    public GameObject[] carWheels;

    public float minDistanceToPlayer = 4f;

    private bool paused;

    public void Update() {
        GameObject player = MonoSingleton<GameController>.Instance.Player.gameObject;
        float distanceToPlayer = Vector3.Distance(player.transform.position, transform.position);

        // This is true only when the player's nearness disagrees with the current paused state, so
        // each change happens once per crossing. For example, a player 3 units away while not
        // paused triggers a pause.
        if (distanceToPlayer <= minDistanceToPlayer != paused) {

            if (paused) {
                paused = false;
                iTween.Resume(gameObject);
                SetWheelsActivated(true);
            } else {
                paused = true;
                iTween.Pause(gameObject);
                SetWheelsActivated(false);
            }
        }
    }

    /// <summary>
    /// Enables or disables the AutoRotateObjectLocal on each wheel.
    /// </summary>
    public void SetWheelsActivated(bool activated) {
        foreach (GameObject car in carWheels) {
            car.GetComponent<AutoRotateObjectLocal>().enabled = activated;
        }
    }
}
