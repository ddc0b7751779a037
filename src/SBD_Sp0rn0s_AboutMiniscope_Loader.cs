/// <summary>
/// Loader for Sp0rn0s's miniscope step in the DierieAct4SceneName scene. It is active until
/// DA5_OntmoetingSnorduif is finished and ready exactly when it is.
/// </summary>
public class SBD_Sp0rn0s_AboutMiniscope_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return ! GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct4SceneName;
        Actor.State.SpawnPoint = "Sp0rn0sPosition";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_AboutMiniscope";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Only the loader changes; scene, spawn point, behaviour and dialog keep their values when
        // saved.
        Actor.State.Loader = "SBD_Sp0rn0s_LostTelepolser_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
