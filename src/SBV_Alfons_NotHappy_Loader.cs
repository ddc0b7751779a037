/// <summary>
/// Keeps the actor at the AlfonsSpawn point in the lava village. While the VA2_AlfonsLavadorp
/// dialog is unfinished, the actor is highlighted and opens that dialog on click. From act 3 on, it
/// hands over to SBV_Alfons_BuildDam_Loader and saves the actor state.
/// </summary>
public class SBV_Alfons_NotHappy_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_AlfonsLavadorp);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // A strict comparison, so act 2 keeps this loader and act 3 is the first act that
            // moves on.
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AlfonsSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        // Once the dialog is done, the actor stays placed but runs no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA2_AlfonsLavadorp;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_BuildDam_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
