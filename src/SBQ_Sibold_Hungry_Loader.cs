/*
 * Always-active loader placing Sibold at his village spawn with the first-meeting dialog on click,
 * highlighted until that dialog is finished. When QA1_SolveHunger becomes active it switches to
 * SBQ_Sibold_WaitingForBread_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_Hungry_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Used for both the click dialog and the highlight check, so the two always name the same
	/// dialog.
	/// </summary>
	private static readonly string MyDialog = DialogNames.QA1_SiboldOntmoeting;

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
			QuestManager questMan = GameController.Story.QuestMan;
			return questMan.IsActive(QuestId.QA1_SolveHunger);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// After MyDialog is finished, a reload shows Sibold without a highlight.
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(MyDialog);
		parameters.OnClickDialog = MyDialog;
		parameters.DisableHighlightOnDialog = true;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Sibold_WaitingForBread_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
