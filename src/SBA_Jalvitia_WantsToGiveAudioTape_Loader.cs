/*
 * Chooses Jalvitia's audio-tape state. Until the listen-to-tape quest is assigned, her highlighted
 * click dialog assigns that quest, and her behaviour becomes the one that creates and hands over
 * the tape after the dialog. Afterwards her behaviour is cleared. The loader moves to the
 * babel-shell loader once the Balthasar communication quest is assigned.
 */
using Lornevel.Story;

public class SBA_Jalvitia_WantsToGiveAudioTape_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Jalvitia_WantsToGiveBabelShells_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Gated on a different quest than ActiveInStory, so she can stay here without a
			// behaviour between the two assignments.
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_CommunicationBalthasar);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		if (this.ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_JalvitiaGivesAudioTapeSaraCrash;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// Assigning this quest in the dialog's actions is what flips ActiveInStory to false on
			// the forced evaluation.
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
			this.Actor.State.CurrentBehaviour = "SBA_Jalvitia_WantsToGiveAudioTape";
		}
		else
		{
			// Reached once the tape quest is assigned, so the tape-giving behaviour cannot run
			// twice.
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
