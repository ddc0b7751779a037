/// <summary>
/// Places Delton in the druid cave, where he is always active and highlighted until a dialog
/// starts. Clicking him opens VA2_DroedeldruidGeeftMissieHulp, and that dialog assigns quest
/// VA2_HelpDelton. Once the quest is assigned, SetNextStoryState moves to
/// SBV_Droedeldruid_WaitingOnMorag_Loader.
/// </summary>
public class SBV_Droedeldruid_NeedsHelp_Loader : StoryBehaviourLoader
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
        get {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpDelton);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";

		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieHulp;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_HelpDelton);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WaitingOnMorag_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
