/*
 * Keeps Jalvitia in the tower with a highlighted babel-shell dialog until that dialog is finished.
 * After that, her behaviour is set to empty. The loader hands over to the act 3 loader when the
 * story reaches act 3.
 */
using Lornevel.Story;

public class SBA_Jalvitia_WantsToGiveBabelShells_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_JalvitiaGivesBabelShell);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Jalvitia_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Depends only on the act number, so finishing the dialog does not by itself advance
			// this loader.
			return GameController.Story.CurrentAct >= 3;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		if (this.ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_JalvitiaGivesBabelShell;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			// After the dialog the forced evaluation sees the finished dialog, and ActiveInStory
			// reads false.
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
