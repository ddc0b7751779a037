/// <summary>
/// Loader for Sp0rn0s's intro step at the Repetita intro spawn, ready once IntroSp0rn0s is
/// finished.
/// </summary>
public class SBD_Sp0rn0s_IntroSp0rn0s_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroSp0rn0s);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RepetitaSceneName;
        Actor.State.SpawnPoint = "Sp0rn0sIntroSpawn";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_IntroSp0rn0s";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Hands over to SBD_Sp0rn0s_AboutKwetons_Loader with AboutKwetons as the dialog, a cleared
        // behaviour state and a quest-target icon, all saved together.
        Actor.State.CurrentDialog = DialogNames.AboutKwetons;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SBD_Sp0rn0s_AboutKwetons_Loader";
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
