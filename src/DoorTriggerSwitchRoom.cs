/*
 * Loads scene when the player touches this trigger, picking the spawn point by whether
 * QuestId.VA5_TurnOnVulcano is completed. Before the load it makes the player inactive and
 * destroys this object.
 */
using UnityEngine;

public class DoorTriggerSwitchRoom: MonoBehaviour
{
    // Name of the scene to be loaded on collision
    public string scene;
    // Name of spawn point in target scene
    public string targetSpawnPointVulcanoOn;

	public string targetSpawnPointVulcanoOff;

    bool triggered = false;
    private PlayerController playerController;

    void OnTriggerEnter(Collider other) {
        Trigger(other);
    }

    void Trigger(Collider other) {
        // Only react to the player
        if (triggered || other.gameObject != Lornevel.MonoSingleton<GameController>.Instance.Player)
            return;


        playerController = Lornevel.MonoSingleton<GameController>.Instance.PlayerController;
            playerController.SetState(PlayerController.PlayerState.Inactive);
        Lornevel.MonoSingleton<GameController>.Instance.LoadScene(scene, GetSpawn());
            // Destroy takes effect at the end of the frame, so triggered still blocks the
            // OnTriggerStay calls made until then.
            Destroy(gameObject);

        triggered = true;
    }

	string GetSpawn () {
		// For example, a completed quest gives targetSpawnPointVulcanoOn and an open one gives
		// targetSpawnPointVulcanoOff.
		if (GameController.Story.QuestMan.IsCompleted (QuestId.VA5_TurnOnVulcano)) {
			return targetSpawnPointVulcanoOn;
		} else {
			return targetSpawnPointVulcanoOff;
		}
	}

    void OnTriggerStay(Collider other)
    {
        // Rechecks on stay so a player who is already inside when this becomes active still
        // triggers the load.
        Trigger(other);
    }





}
