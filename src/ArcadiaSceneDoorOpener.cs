/*
 * When the player arrives in this scene by any spawn point other than "Arcadia in", Awake tells
 * the scene's room exit trigger that the player entered the room. Start attaches the audio pieces,
 * waits until the story's actors have started, then plays the door clip and sound once.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class ArcadiaSceneDoorOpener : MonoBehaviour {
    public GameObject objectToAnimate;
    public AnimationClip animationDoor;
    public AudioClip doorOpenSound;
    private AudioSource doorAudio;

    private void Awake() {
        if (GameController.Instance.CurrentSpawnPoint != "Arcadia in") {
            var exitTrigger = FindObjectOfType<RoomExitTrigger>();
            if (exitTrigger != null) {
                // Only the first RoomExitTrigger found in the scene is notified.
                exitTrigger.PlayerEnteredTheRoom();
            } else {
                Debug.LogError("Failed to find exit trigger script.");
            }
        }
    }

    private IEnumerator Start() {
        if (doorOpenSound != null) {
            // An existing AudioSource on the door is reused, and one is added only when none
            // exists, so a door never ends up with two sources.
            doorAudio = objectToAnimate.GetComponent<AudioSource>() == null
                ? objectToAnimate.gameObject.AddComponent<AudioSource>()
                : objectToAnimate.GetComponent<AudioSource>();
            doorAudio.playOnAwake = false;
            if (objectToAnimate.GetComponent<SoundEffect>() == null) {
                objectToAnimate.AddComponent<SoundEffect>();
            }
        }
        // The door opens only after the actors have started.
        while (!GameController.Story.ActorMan.AreActorsStarted) {
            yield return null;
        }
        if (animationDoor != null && objectToAnimate != null) {
            objectToAnimate.GetComponent<Animation>().Play(animationDoor.name);
            if (doorAudio != null) {
                doorAudio.PlayOneShot(doorOpenSound);
            }
        }
    }
}
