/*
 * Chooses where Tarcis stands after the minigame. Until the minigame-completed dialog is finished,
 * he waits at the lucky cave spawn with that dialog and SBB_Tarcis_WonMinigame. After that he goes
 * back to his Curon spawn with no dialog or behaviour. Once the act exceeds 2, the gnawing loader
 * is set and the state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Tarcis_WonMinigame_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Finishing the dialog turns this false, so SetActiveStoryState then takes the Curon
            // branch.
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCIndienMinigameCompleted);
        }
    }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
        }
    }
 
    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.BoomenieLuckyCaveSceneName;
            Actor.State.SpawnPoint = "TarcisSpawn";
            Actor.State.CurrentDialog = DialogNames.BA2_TEnCIndienMinigameCompleted;
            Actor.State.CurrentBehaviour = "SBB_Tarcis_WonMinigame";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
            Actor.State.SpawnPoint = "Tarcis";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tarcis_Gnawing_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
