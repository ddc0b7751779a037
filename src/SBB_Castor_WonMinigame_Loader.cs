/*
 * Loader for Castor's post-minigame state. Until the completion dialog is finished, it places
 * Castor in the lucky cave with that dialog and the WonMinigame behaviour. Afterwards it returns
 * Castor to the Curon "Castor" spawn with no dialog or behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Castor_WonMinigame_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCIndienMinigameCompleted); }
    }
    public override bool IsReadyForNextBehaviour {
        // Readiness comes only from the act counter: act 2 gives false and act 3 gives true, which
        // hands over to the Gnawing loader.
        get { return GameController.Story.CurrentAct > 2; }
    }
    public override void SetActiveStoryState() {
        if (ActiveInStory) {
            Actor.State.CurrentScene = GlobalNames.BoomenieLuckyCaveSceneName;
            Actor.State.SpawnPoint = "CastorSpawn";
            Actor.State.CurrentDialog = DialogNames.BA2_TEnCIndienMinigameCompleted;
            Actor.State.CurrentBehaviour = "SBB_Castor_WonMinigame";
        }
        else {
            Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
            Actor.State.SpawnPoint = "Castor";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Castor_Gnawing_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
