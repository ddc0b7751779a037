/*
 * Shows the broken SpybondStatue in QuestieVillage. It hands over to
 * SBQ_SpybondStatue_UseIconHand_Loader once QA2_HopFeedbackHand is finished while QA2_HelpHop is
 * still open.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_SpybondStatue_Broken_Loader : StoryBehaviourLoader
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
			// If QA2_HelpHop is already completed this stays false, so the statue remains in this
			// loader.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HopFeedbackHand) && !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHop);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "SpybondStatueSpawn";
		this.Actor.State.CurrentBehaviour = "SBQ_SpybondStatue_Broken";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_SpybondStatue_UseIconHand_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
