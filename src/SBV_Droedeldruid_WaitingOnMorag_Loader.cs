/// <summary>
/// Keeps Delton in the cave, always active. A click replays VA2_DroedeldruidGeeftMissieHulp with no
/// highlight and no quest action. Once the VA2_MoragVraagHulpDelton dialog is finished, the actor
/// moves to SBV_Droedeldruid_WaitingOnSpellOne_Loader.
/// </summary>
public class SBV_Droedeldruid_WaitingOnMorag_Loader : StoryBehaviourLoader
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
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_MoragVraagHulpDelton);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieHulp;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WaitingOnSpellOne_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
