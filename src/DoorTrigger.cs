using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the player to a spawn point, in this scene or after loading another.
/// </summary>
public class DoorTrigger: MonoBehaviour
{
    // Name of the scene to be loaded on collision
    public string scene;
    // Name of spawn point in target scene
    public string targetSpawnPoint;

    bool triggered = false;
    private PlayerController playerController;


    void OnTriggerEnter(Collider other) {
        Trigger(other);
    }

    void Trigger(Collider other) {
        // Only react to the player
        if (triggered || other.gameObject != Lornevel.MonoSingleton<GameController>.Instance.Player)
            return;

        // Switch to the right scene
        playerController = Lornevel.MonoSingleton<GameController>.Instance.PlayerController;
        // Blocks repeat calls from OnTriggerStay until the move is done; set before the move, which may end at once.
        triggered = true;
        // The same scene only moves the player.
        if (scene == Lornevel.MonoSingleton<GameController>.Instance.CurrentScene) {
            // Immediately move if we are already there
           
            StartCoroutine (MovePlayer());
        } else {
            // Otherwise, load that scene first
            playerController.SetState(PlayerController.PlayerState.Inactive);
            Lornevel.MonoSingleton<GameController>.Instance.LoadScene(scene, targetSpawnPoint);
            // The door is removed because the scene is being replaced.
            Destroy(gameObject);
        }

        DoorGotTriggered();

    }

    /// <summary>
    /// Hook for subclasses; runs after every trigger.
    /// </summary>
    protected virtual void DoorGotTriggered() {

    }


    IEnumerator MovePlayer()
    {
        playerController.Teleport(scene, targetSpawnPoint);

        GameObject spawnObj = GameObject.Find(targetSpawnPoint);

        if (spawnObj == null) {
            Debug.LogError("No spawn named '" + targetSpawnPoint + "' found");
            yield break;
        }

        // Waits until the player is within 0.5 units of the spawn.
        while (Vector3.Distance(Lornevel.MonoSingleton<GameController>.Instance.Player.transform.position, spawnObj.transform.position) > 0.5f) {
            yield return null;
        }

        SPPlayerCamera cam = Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
        if (cam != null) {
            // The camera snaps to the new spot instead of gliding there.
            cam.Apply(0f, true);
        }
      

        // The door may fire again only after the player has arrived.
        triggered = false;

        


    }

    void OnTriggerStay(Collider other)
    {
        Trigger(other);
    }





}
