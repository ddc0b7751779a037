/*
 * Before AA2_EavesdropOnNajade is assigned, clicking the actor at the lab desk opens the
 * quest-giving dialog. That dialog's actions assign the quest and give the BuggingDevice item.
 * Afterwards the actor has no behaviour. From act 3 the StartAct3 loader takes over.
 */
using Lornevel.Story;

public class SBA_VeiliGeit_WantsYouToEavesdrop_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_VeiliGeit_StartAct3_Loader";

	protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA2_EavesdropOnNajade);

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			// Once the quest is assigned, ActiveInStory is false, so a later loader pass takes the
			// empty-behaviour branch.
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_VeiliGeitGivesQuestEavesdropOnNajade;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_EavesdropOnNajade);
			defaultStoryBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.BuggingDevice);
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
