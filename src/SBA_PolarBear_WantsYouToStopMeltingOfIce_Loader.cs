/*
 * Places the polar bear idle in the ice world and makes a click on it play the stop-melting-ice
 * dialog. While AA4_StopMeltingIce is unassigned, the bear is highlighted and the dialog assigns
 * that quest. After that, the same dialog plays with no highlight and no assignment. Readiness is
 * completion of that quest, and a completion listener forces a loader check for quest id 369.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PolarBear_WantsYouToStopMeltingOfIce_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_PolarBear_StoppedMeltingOfIce_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA4_StopMeltingIce);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsAssigned(QuestId.AA4_StopMeltingIce);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_PolarBearGivesQuestStopMeltingIce;
		// Set before the branch, so ForceLoader evaluation applies whether or not the quest is
		// already assigned.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		// Example: on the first visit the quest is unassigned, so all three settings below apply;
		// after the dialog assigns it, none of them do.
		if (ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_StopMeltingIce);
		}
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Only this id triggers the check; other completions are ignored.
		if (args.quest.Id == 369)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
