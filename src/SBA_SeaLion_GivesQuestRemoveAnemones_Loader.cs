/*
 * Places the sea lion at its scared spawn in the abyss. It sets up the default behaviour so that
 * clicking highlights it from the start and plays the quest-giving dialog. That dialog assigns the
 * remove-anemones quest and forces a loader check. Readiness is that same assignment, so the check
 * made after the dialog can move on to the waiting loader.
 */
using Lornevel.Story;

public class SBA_SeaLion_GivesQuestRemoveAnemones_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_RemoveAnemones);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		base.Actor.State.SpawnPoint = "SeaLionRocksScaredSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_SeaLionGivesQuestRemoveAnemones;
		defaultStoryBehaviourParameters.HighlightOnStart = true;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_RemoveAnemones);
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SeaLion_WaitingForAnemones_Loader";
		}
	}
}
