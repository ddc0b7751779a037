/*
 * Loader that decides where and how Castor appears for the clover mission. It is active once the
 * beehive repair quest is completed. It is ready for the next behaviour when the Curon scene state
 * holds the completedLuckyCaveMinigame flag, and it then points the actor at the WonMinigame
 * loader and saves.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Castor_CloverMission_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_RepairBeehive); }
    }
    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName).GetBool("completedLuckyCaveMinigame"); }
    }
    public override void SetActiveStoryState() {
        if (ActiveInStory) {
            Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
            Actor.State.SpawnPoint = "Castor";
            Actor.State.CurrentDialog = DialogNames.BA2_TEnCGeeftMissieKlavertjeVier;
            Actor.State.CurrentBehaviour = "SBB_Castor_CloverMission";
        }
        else {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Castor_WonMinigame_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
