/*
 * Sets up Jalvitia's idle state in the tower for the stop-storm quest. Her click dialog is always
 * the quest-giving one, and every dialog triggers a loader evaluation. Highlighting and the quest
 * assignment are only added while the quest is unassigned. The loader moves to the audio-tape
 * loader once that quest is completed.
 */
using Lornevel.Story;

public class SBA_Jalvitia_GiveQuestStopStorm_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Jalvitia_WantsToGiveAudioTape_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_StopStorm);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_StopStorm);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_JalvitiaGivesQuestStopStorm;
		// Forces loader evaluation after the dialog, when the freshly assigned quest makes
		// ActiveInStory read false.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		if (this.ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			// Added only while unassigned, so later clicks replay the dialog without assigning the
			// quest again.
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_StopStorm);
		}
	}
}
