/*
 * When the player spawns at the fireplace, moves them to a walk-from point and walks them to the
 * spawn point. The castle door trigger is disabled for four seconds meanwhile. For any other spawn
 * point, the loadable finishes without doing anything.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SBQ_QuestieKnightsRoom : MonoBehaviour, ISceneLoadable {
    private static readonly string FirePlaceSpawn = "gamestarter";
    private static readonly string FirePlaceDoorTrigger = "toCastle";
    private static readonly string FirePlaceWalkFrom = "fireplaceWalkfrom";
    private BoxCollider doorTriggerCollider;
    private bool finished;

    public bool IsLoadableLoaded {
        get { return finished; }
    }

    public bool UnregisterWhenFinished {
        get { return true; }
    }

    private IEnumerator Start() {
        // For any other spawn point the coroutine ends here and finished stays false.
        if (GameController.Instance.CurrentSpawnPoint != FirePlaceSpawn) {
            yield break;
        }
        // get reference of bottom door trigger in the castle, so can deactivate it
        var triggerGo = GameObject.Find(FirePlaceDoorTrigger);
        doorTriggerCollider = triggerGo.GetComponent<BoxCollider>();
        doorTriggerCollider.enabled = false;
        var firePlaceSpawn = GameObject.Find(FirePlaceWalkFrom);
        // The player is teleported to the walk-from point first so that the walk starts there and
        // ends on the spawn object.
        GameController.Instance.Player.transform.position = firePlaceSpawn.transform.position;
        var walkTo = GameObject.Find(FirePlaceSpawn);
        GameController.Instance.PlayerController.WalkTo(walkTo.transform.position);
        // Set before the wait, so loading is reported complete while the door trigger is still
        // off.
        finished = true;
        //re-enable after ~4 sec
        yield return new WaitForSeconds(4);
        doorTriggerCollider.enabled = true;
    }
}
