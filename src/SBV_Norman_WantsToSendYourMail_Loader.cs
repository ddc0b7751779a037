/// <summary>
/// Keeps the actor in the Kosmon office with SBV_Norman_WantsToSendYourMail from the end of
/// VA4_KosmonPostduif until VA4_PostduifMinigameWon is finished. Outside that window the actor
/// stays there with string.Empty as behaviour, and the loader never reports readiness.
/// </summary>
public class SBV_Norman_WantsToSendYourMail_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_KosmonPostduif) &&
               !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_PostduifMinigameWon);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "NormanSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentBehaviour = "SBV_Norman_WantsToSendYourMail";
    }
}
