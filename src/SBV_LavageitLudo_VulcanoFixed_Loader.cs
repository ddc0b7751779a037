/// <summary>
/// Places Ludo in the volcano with the lava-streams dialog on click. The loader is active until
/// that dialog has finished, and Ludo is highlighted only while active. The dialog's end forces a
/// loader check. The loader is never ready, so it stays in place.
/// </summary>
public class SBV_LavageitLudo_VulcanoFixed_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_LavageitLudoLavaStromen);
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
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;
        Actor.State.SpawnPoint = "LudoLavageit";

        var defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // After the dialog has finished, the next load places Ludo with no highlight.
        defaultStoryBehaviourParameters.HighlightOnStart = ActiveInStory;
        defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
        defaultStoryBehaviourParameters.OnClickDialog = DialogNames.VA5_LavageitLudoLavaStromen;
        // Forces a loader check when the dialog ends, so ActiveInStory is read again and the
        // highlight goes away.
        defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
    }

    #endregion
}
