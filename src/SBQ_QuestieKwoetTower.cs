/*
 * Shows the tower screen as noise or picture depending on whether the monocle is plugged in. This
 * is set once the story state has loaded, and again when the plug-in cutscene ends. That cutscene
 * also places three printed picture actors in the tower as collectibles and saves their states
 * together. The cutscene listener lives between OnEnable and OnDisable.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_QuestieKwoetTower : MonoBehaviour, ISceneLoadable {
    private static readonly string ScreenParentName = "MasterScreen";
    private static readonly string NoiseScreen = "NoiseScreen";
    private static readonly string PictureScreen = "PictureScreen";
    private bool finished;

    public bool IsLoadableLoaded {
        get { return finished; }
    }

    public bool UnregisterWhenFinished {
        get { return true; }
    }

    private IEnumerator Start() {
        GameController.Instance.RegisterLoadable(this);
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }
        UpdateScreen();
        finished = true;
    }

    public void OnEnable() {
        // Subscribed while enabled, so a cutscene that ends while this object is disabled does not
        // update the screen.
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    public void OnDisable() {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void UpdateScreen() {
        var screenParent = GameObject.Find(ScreenParentName);
        var noiseScreen = screenParent.FindChild(NoiseScreen);
        var pictureScreen = screenParent.FindChild(PictureScreen);
        // A static flag on another behaviour decides which of the two screens is visible.
        bool isMonocleInMachine = SBQ_Monocle_InKwoetTower.PluggedInMonocle;
        // Exactly one of the two screens is active.
        noiseScreen.SetActive(!isMonocleInMachine);
        pictureScreen.SetActive(isMonocleInMachine);
    }

    private void OnCutsceneFinished(string cutscene) {
        // Only the monocle plug-in cutscene refreshes the screen and spawns the papers.
        if (cutscene != GlobalNames.QA4PlugInMonocleCutscene) {
            return;
        }
        UpdateScreen();
        SpawnPrintedPapers();
    }

    /// <summary>
    /// Each picture actor is moved into the tower scene with the CollectibleItem behaviour and
    /// initialised in the current scene. Its state is queued, and all three states are saved with
    /// one Execute.
    /// </summary>
    public static void SpawnPrintedPapers() {
        var ssr = new StateSaveRequest();
        var pictureActorIds = new[] {ActorId.KwoetPicture1, ActorId.Kwoetpicture2, ActorId.Kwoetpicture3};
        foreach (var pictureActorId in pictureActorIds) {
            var pictureActor = GameController.Story.ActorMan.FindActorByObjectId(pictureActorId);
            pictureActor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
            // The spawn point name is the lowercased enum name plus "spawn", for example
            // KwoetPicture1 gives "kwoetpicture1spawn".
            pictureActor.State.SpawnPoint = string.Format("{0}spawn", pictureActorId.ToString().ToLower());
            pictureActor.State.CurrentBehaviour = "CollectibleItem";
            pictureActor.Init(GameController.Instance.CurrentScene);
            ssr.Add(pictureActor.State, false);
        }
        ssr.Execute();
    }
}
