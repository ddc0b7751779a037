/// <summary>
/// Places the small Delton in the cave with the SBV_Droedeldruid_WantsToGrowAgain behaviour. His
/// highlighted click opens VA2_DroedeldruidGeeftMissieVergroten. Once that dialog is finished, the
/// actor moves to SBV_Droedeldruid_WaitingOnSpellTwo_Loader.
/// </summary>
public class SBV_Droedeldruid_WantsToGrowAgain_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_DroedeldruidGeeftMissieVergroten);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        // This step uses a separate spawn point for the small Delton.
        Actor.State.SpawnPoint = "DroedeldruidDeltonSmall";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieVergroten;
        Actor.State.CurrentBehaviour = "SBV_Droedeldruid_WantsToGrowAgain";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WaitingOnSpellTwo_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
