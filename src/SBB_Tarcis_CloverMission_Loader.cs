/*
 * Sets up Tarcis's clover mission once the beehive repair quest is completed, putting him at his
 * Curon spawn with the mission dialog and behaviour. Before that, scene, spawn, dialog and
 * behaviour are all cleared. Readiness for SBB_Tarcis_WonMinigame_Loader comes from a bool in the
 * Curon scene state recording that the lucky cave minigame was completed.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Tarcis_CloverMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_RepairBeehive);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // The flag is read from the Curon scene's state, not from the actor's own state.
            return GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName).GetBool("completedLuckyCaveMinigame");
        }
    }
 
    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
            Actor.State.SpawnPoint = "Tarcis";
            Actor.State.CurrentDialog = DialogNames.BA2_TEnCGeeftMissieKlavertjeVier;
            Actor.State.CurrentBehaviour = "SBB_Tarcis_CloverMission";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tarcis_WonMinigame_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
