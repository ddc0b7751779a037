/*
 * Controls the Sibold character in its scene. It moves Sibold to a named spawn point and fires its
 * animator triggers for jacuzzi, idle or panic. It can also take over the player so that they walk
 * to a viewing spot and turn toward Sibold, then give control back about four seconds later.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class Sibold : MonoBehaviour {
    private const string PlayerLookingToSibold = "PlayerLookingToSibold";
    private const string JacuzziTrigger = "Jacuzzi";
    private const string IdleTrigger = "Idle1";
    private const string PanicTrigger = "Panic";

    /// <summary>
    /// Does nothing more than wait for the story state to load.
    /// </summary>
    public IEnumerator Start() {
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }
    }

    public void LetPlayerWatchSibold() {
        // Player input is suspended before the walk so that the walk and turn are not interrupted.
        MonoSingleton<GameController>.Instance.PlayerController.Suspend(0f, false, null);
        var destination = GameObject.Find(PlayerLookingToSibold);
        if (destination != null) {
            // If the viewing spot is missing, the player is not moved but still turns toward
            // Sibold.
            MonoSingleton<GameController>.Instance.PlayerController.WalkTo(destination.transform.position);
        }
        StartCoroutine(RotatePlayerTowardsSibold());
    }

    private IEnumerator RotatePlayerTowardsSibold() {
        // About two seconds for the walk, then a two-second turn, then control returns roughly
        // four seconds after the call.
        yield return new WaitForSeconds(2f);
        MonoSingleton<GameController>.Instance.PlayerController.RotateTowards(gameObject, 2f);
        yield return new WaitForSeconds(2f);
        MonoSingleton<GameController>.Instance.PlayerController.Resume();
    }

    /// <summary>
    /// Moves Sibold first and then starts the jacuzzi animation at the new spot.
    /// </summary>
    public void StartChilling(string spawnPoint) {
        SetSiboldLocation(spawnPoint);
        TriggerSiboldAnim(JacuzziTrigger);
    }

    public void GoToIdleAnim() {
        TriggerSiboldAnim(IdleTrigger);
    }

    public void GoToPanicAnim() {
        TriggerSiboldAnim(PanicTrigger);
    }

    public void SetSiboldLocation(string spawnPoint) {
        var target = GameObject.Find(spawnPoint).transform;
        transform.position = target.position;
        // Both position and rotation come from the spawn point object, so Sibold faces the way it
        // faces.
        transform.rotation = target.rotation;
    }

    private void TriggerSiboldAnim(string anim) {
        GetComponent<Animator>().SetTrigger(anim);
    }
}
