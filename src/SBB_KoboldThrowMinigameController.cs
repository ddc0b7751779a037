/*
 * Drives the kobold snowball throw minigame in its scene. Listeners for dialog end and game start
 * and end are added in Awake and removed in OnDestroy. Start waits for the story state to load,
 * then removes the throw zone entirely if the help dialog is unfinished. Otherwise it flags the
 * scene as having the minigame and disables the start trigger's collider until the mission dialog
 * ends. The trigger object is hidden while a game runs and shown again afterwards. A win is saved
 * in scene state and highlights Schrijfwijze, and each end clears leftover snowballs.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Linq;
using UnityEngine;

public class SBB_KoboldThrowMinigameController : MonoBehaviour
{
    /// <summary>
    /// Gated two ways: its collider by the mission dialog, and its active state by whether a game
    /// is running.
    /// </summary>
    public GameObject startTrigger;
    /// <summary>
    /// Cached at the end of Start for OnThrowGameEnded to write the win into.
    /// </summary>
    private SceneState sceneState;

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDiaEnded);
        Messenger.AddListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
        Messenger.AddListener<bool>(Messages.ThrowGameStarted, OnThrowGameStarted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDiaEnded);
        Messenger.RemoveListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
        Messenger.RemoveListener<bool>(Messages.ThrowGameStarted, OnThrowGameStarted);
    }

    private IEnumerator Start()
    {
        // Polls once per frame, since the dialog checks below need loaded story state.
        while (!GameController.Story.IsStoryStateLoaded) { yield return null; }

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SpeurneusGeeftMissieHelpSW))
        {
            // Removing the zone makes the minigame unreachable for this scene load.
            Destroy(GameObject.Find("ThrowZone"));
            yield break;
        }

        GameController.Story.SceneStateMan.GetCurrentSceneState().SetBool("playedSnowballMinigame", true);

        // Only the collider is disabled, so the trigger stays visible until the mission dialog
        // ends and OnDiaEnded re-enables it.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden)) { startTrigger.GetComponent<BoxCollider>().enabled = false; }
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
    }

    private void OnDiaEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden) { return; }

        startTrigger.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnThrowGameEnded(bool won)
    {
        if (won)
        {
            sceneState.SetBool("wonminigame", true);
            // Saved straight away with its own request, separate from any dialog save.
            new StateSaveRequest(sceneState).Execute();

            var schrijfwijze = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Schrijfwijze);
            schrijfwijze.Highlighted = true;
        }

        // Runs on both a win and a loss, so the thrown snowballs never outlive a round.
        RemoveThrownItems();
        startTrigger.SetActive(true);
    }

    private void OnThrowGameStarted(bool started)
    {
        startTrigger.SetActive(false);
    }

    private static void RemoveThrownItems()
    {
        // Cheap early exit that skips scanning every loaded object when no clone exists.
        if (GameObject.Find("SnowBall(Clone)") == null) { return; }
        var gameObjects = FindObjectsOfType(typeof (GameObject)) as GameObject[];
        // Unity names instantiated copies with a "(Clone)" suffix, so this matches every spawned
        // SnowBall.
        foreach (var gameObject in gameObjects.Where(gameObj => gameObj.name == "SnowBall(Clone)"))
        {
            Destroy(gameObject);
        }
    }
}
