/// <summary>
/// Story loader for Oculientje's in-love step. It places him in the Educa scene with the in-love
/// behaviour and the RobotsInLove dialog, and reports ready once that dialog is finished. It then
/// resets him to a plain spawn with no behaviour, dialog or loader.
/// </summary>
public class SBD_Oculientje_InLove_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.RobotsInLove);
        }
    }

    protected override bool ActiveInStory { get { return true; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;

        if (ActiveInStory) {
            Actor.State.SpawnPoint = "EducaOculientjeLoveSpawn";
            // Matches the class name of the behaviour in SBD_Oculientje_InLove.cs.
            Actor.State.CurrentBehaviour = "SBD_Oculientje_InLove";
            Actor.State.CurrentDialog = DialogNames.RobotsInLove;
        }
        else {
            Actor.State.SpawnPoint = "EducaOculientjeSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = DialogNames.IntroOculientje;
        }
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Clearing Loader leaves no further loader after this step; the state is saved once all
        // fields are set.
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;
        Actor.State.SpawnPoint = "EducaOculientjeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
