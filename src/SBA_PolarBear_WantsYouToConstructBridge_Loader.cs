/*
 * Places the polar bear idle in the ice world and makes a click on it play the construct-bridge
 * dialog. While AA4_ConstructBridge is unassigned, ActiveInStory is true: the bear is highlighted
 * and the dialog assigns that quest. After that, the same dialog plays with no highlight and no
 * assignment. Readiness is completion of the quest, and a completion listener forces a loader
 * check for quest id 368.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PolarBear_WantsYouToConstructBridge_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_PolarBear_WantsYouToStopMeltingOfIce_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA4_ConstructBridge);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsAssigned(QuestId.AA4_ConstructBridge);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_PolarBearGivesQuestConstructBridge;
		// ActiveInStory is read fresh each time this runs; once the quest is assigned, a repeat
		// click adds no second assignment.
		if (ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_ConstructBridge);
		}
		// Set outside the branch, so the first dialog and every repeat dialog both use ForceLoader
		// evaluation.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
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
		// Completions of other quests are ignored.
		if (args.quest.Id == 368)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
