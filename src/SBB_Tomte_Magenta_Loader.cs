/*
 * Loader for Tomte's Magenta stage, always active and reusing the mushroom use-icon dialog with
 * the Magenta behaviour. It stays in place until the BA1_IndienMinigameWon dialog has been
 * finished, then hands over to the jacuzzi loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Timeline;

public class SBB_Tomte_Magenta_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return true; }

    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_IndienMinigameWon); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_TomteUseIconPaddenstoelen;
        Actor.State.SpawnPoint = "TomteSpawn";
        Actor.State.CurrentBehaviour = "SBB_Tomte_Magenta";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Tomte_Jacuzzi_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
