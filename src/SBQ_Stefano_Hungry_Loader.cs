/*
 * Always-active loader placing Stefano at his spawn with his hunger dialog on click, highlighted
 * until that dialog is finished and using ForceLoader evaluation after it. It advances to
 * SBQ_Stefano_WaitingForBread_Loader only once that dialog is finished and QA1_SolveHunger is
 * assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Stefano_Hungry_Loader : StoryBehaviourLoader
{
	private static readonly string MyDialog = DialogNames.QA1_StefanoHonger;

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
			// Both are needed: finishing the dialog does not advance while the hunger quest is
			// still unassigned.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_StefanoHonger) && GameController.Story.QuestMan.IsAssigned(QuestId.QA1_SolveHunger);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "StefanoSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// After the hunger dialog is finished, a reload shows Stefano without a highlight.
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(MyDialog);
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = MyDialog;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Stefano_WaitingForBread_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
