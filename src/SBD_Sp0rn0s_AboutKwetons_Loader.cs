/// <summary>
/// Loader for Sp0rn0s's AboutKwetons step in the Initia scene.
/// </summary>
public class SBD_Sp0rn0s_AboutKwetons_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both checks are needed because the behaviour sets NextBehaviour only when the dialog
            // did not end at node 9.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutKwetons) && Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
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
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        // Spawn1 is one of the behaviour's map points, index 1 of its navigation list.
        Actor.State.SpawnPoint = "Sp0rn0sAboutKwetonsSpawn1";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_AboutKwetons";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = string.Empty;
        // Returns him to the Repetita intro spawn with dialog, behaviour and loader cleared.
        Actor.State.CurrentScene = GlobalNames.RepetitaSceneName;
        Actor.State.SpawnPoint = "Sp0rn0sIntroSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
