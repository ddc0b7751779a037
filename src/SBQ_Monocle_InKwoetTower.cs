/*
 * Story behaviour for the monocle actor in the tower scene. Until a saved flag is set, the actor
 * stays highlighted. Clicking it runs a dialog, and the end of that dialog sets the flag and
 * starts a cutscene. When that cutscene ends, or on init if the flag was already set in a saved
 * game, a coroutine moves the player, the camera and the actor to named scene objects and then
 * loops idle animation triggers. The flag lives in the tower scene's state, reached through a
 * lazily cached static, so every instance shares it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Monocle_InKwoetTower : StoryBehaviour
{
    private static readonly string PluggedInProperty = "PluggedInMonocle";
    private static readonly string PluggedInSpawn = "MonocleInChargerSpawn";
    private static readonly string PlayerAfterCutscene = "PlayerAfterCutscene";
    private static readonly string CameraAfterCutscene = "CameraAfterCutscene";

    private static SceneState towerScene;

    /// <summary>
    /// The scene state is looked up on first access and then cached in the static field, so every
    /// later read and write of the flag reuses that instance.
    /// </summary>
    private static SceneState TowerScene =>
        (towerScene != null)
            ? towerScene
            : (towerScene = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.QuestieKwoetTower));

    public static bool PluggedInMonocle
    {
        get => TowerScene.GetBool(PluggedInProperty);
        // Each assignment is saved at once, so the new value is already stored before PlugInMoncle
        // starts the cutscene.
        set
        {
            TowerScene.SetBool(PluggedInProperty, value);
            StateSaveRequest.SaveState(TowerScene);
        }
    }

    public static void PlugInMoncle()
    {
        // The flag is set before the cutscene starts, so DoInit on a later load takes the
        // positioning path even if this session never sees the cutscene end.
        PluggedInMonocle = true;
        UIController.StartCutscene(GlobalNames.QA4PlugInMonocleCutscene);
    }

    protected override void DoInit()
    {
        GetComponent<ElectronicsCharger>().enabled = false;
        // When the flag is already set on load, no dialog or cutscene will run, so the actor is
        // placed directly.
        if (PluggedInMonocle)
        {
            PositionInStation();
        }
        else
        {
            Actor.Highlighted = true;
        }
    }

    public void OnEnable()
    {
        // The subscription follows the component's enabled state, and OnDisable removes it again.
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    public void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void OnCutsceneFinished(string cutscene)
    {
        // The end of any other cutscene is ignored.
        if (cutscene == GlobalNames.QA4PlugInMonocleCutscene)
        {
            PositionInStation();
        }
    }

    protected override void OnClickInRange()
    {
        // Once the monocle is plugged in, clicks do nothing.
        if (PluggedInMonocle)
        {
            return;
        }
        
        // The listener is added per click and removed only when the matching dialog ends; other
        // dialogs ending leave it subscribed.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.StartDialog(DialogNames.QA4_MonocleTorenKwoet);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA4_MonocleTorenKwoet)
        {
            return;
        }

        // The handler unsubscribes before PlugInMoncle runs, so this dialog ending triggers the
        // plug-in path once.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;
        PlugInMoncle();
    }

    private void PositionInStation()
    {
        StartCoroutine(DoPositionInStation());
    }

    private IEnumerator DoPositionInStation()
    {
        // Wait a frame to that the charger init action has run
        yield return null;
        
        Actor.Highlighted = false;

        var playerSpawn = GameObject.Find(PlayerAfterCutscene).transform;
        var player = MonoSingleton<GameController>.Instance.Player.transform;
        player.position = playerSpawn.position;
        player.rotation = playerSpawn.rotation;

        var cameraSpawn = GameObject.Find(CameraAfterCutscene).transform;
        var cam = MonoSingleton<GameController>.Instance.PlayerCamera;
        // The camera component is switched off while its transform is overwritten and switched on
        // again afterwards.
        cam.enabled = false;
        cam.transform.position = cameraSpawn.position;
        cam.transform.rotation = cameraSpawn.rotation;
        cam.enabled = true;

        // Movement components are turned off so the actor keeps the spawn transform written below.
        GetComponent<NPCController>().enabled = false;
        GetComponent<CharacterController>().enabled = false;
        gameObject.FindChildRecursively("monocle vortex").gameObject.SetActive(false);

        var spawn = GameObject.Find(PluggedInSpawn).transform;
        transform.position = spawn.position;
        transform.rotation = spawn.rotation;

        var anim = GetComponent<Animator>();
        anim.SetTrigger("Stuck");

        // The loop runs for as long as the coroutine lives and fires StuckAnnoyed after each
        // random wait. For example, a draw of 27.3 waits 27.3 seconds before the next trigger.
        while (true)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(20f, 40f));
            anim.SetTrigger("StuckAnnoyed");
        }
        // ReSharper disable once IteratorNeverReturns
    }
}
