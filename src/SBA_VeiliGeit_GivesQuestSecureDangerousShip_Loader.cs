/*
 * Sets VeiliGeit at the lab desk with the ship-quest dialog on click. Until that quest is
 * assigned, VeiliGeit is highlighted, and the dialog assigns the quest, gives the peril tell-tale
 * item and forces a loader check. After assignment the dialog plays without those actions. The
 * loader is ready once the open-trunk quest is assigned and names the trunk-opened loader next.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_GivesQuestSecureDangerousShip_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_OpenTrunk);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_SecureDangerousShip);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		base.Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_VeiliGeitGivesQuestSecureDangerousShip;
		if (ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_SecureDangerousShip);
			defaultStoryBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.PerilTellTale);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_VeiliGeit_TrunkOpened_Loader";
		}
	}
}
