/*
 * Above act 4, seats the actor sick in the KosmonOfficeSceneName scene with the mission dialog and
 * the MissionKobolds behaviour, falling back to SBB_Sp0rn0s_SickIdle earlier. Once
 * BA5_DriveAwayKobolds is assigned it is ready to move on. SetNextStoryState then hands the actor
 * to the LifeElixir loader and saves at once.
 */
using Lornevel.Story;

public class SBB_Sp0rn0s_MissionKobolds_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_DriveAwayKobolds);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentDialog = DialogNames.BA5_SpeurneusGeeftMissieHelpSW;
        Actor.State.SpawnPoint = "SpeurneusSickSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? typeof(SBB_Sp0rn0s_MissionKobolds).Name : typeof(SBB_Sp0rn0s_SickIdle).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = typeof(SBB_Sp0rn0s_LifeElixir_Loader).Name;
        StateSaveRequest.SaveState(Actor.State);
    }
}
