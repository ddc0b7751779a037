/*
 * Keeps the stonefish on the cave path with a click dialog. Until the antidote quest is assigned,
 * it is highlighted, and the dialog assigns that quest, drops the highlight and forces a loader
 * check. After assignment the same dialog plays without these actions. The loader is ready once
 * the antidote quest is completed.
 */
using Lornevel.Story;

public class SBA_Stonefish_InTheWay_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_GetAntidoteStonefish);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		base.Actor.State.SpawnPoint = "StoneFishPathIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_StonefishGivesQuestGetAntidoteStonefish;
		if (ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_GetAntidoteStonefish);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Stonefish_StillInTheWay_Loader";
		}
	}
}
