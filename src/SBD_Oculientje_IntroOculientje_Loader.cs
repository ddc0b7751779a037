/// <summary>
/// Loader for Oculientje's intro step at the Educa spawn, ready once IntroOculientje is finished.
/// </summary>
public class SBD_Oculientje_IntroOculientje_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroOculientje);
        }
    }

    /// <summary>
    /// The intro behaviour runs only after IntroMonocle is finished; before that the actor spawns
    /// with no behaviour.
    /// </summary>
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMonocle);
        }
    }


    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;
        Actor.State.SpawnPoint = "EducaOculientjeSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBD_Oculientje_IntroOculientje" : string.Empty;
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Hands over to SBD_Oculientje_InLove_Loader with RobotsInLove as the current dialog and a
        // cleared behaviour state.
        Actor.State.CurrentDialog = DialogNames.RobotsInLove;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SBD_Oculientje_InLove_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
