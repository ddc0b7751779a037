/*
 * Puts the actor at the corridor door and, until the aquamarine quest is assigned, sets up a
 * highlighted click dialog. That dialog completes the amulet condition of the fuel quest and
 * assigns the aquamarine quest. Once the quest is assigned, the behaviour is cleared instead. The
 * loader hands over when the story reaches act 3 or later.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusGivesMissionAquamarines_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsAssigned(QuestId.AA2_FindAquamarines); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			param.OnClickDialog = DialogNames.AA2_SpeurneusGivesQuestFindAquamarines;
			// Completing the fuel quest's condition and assigning the next quest in one dialog
			// keeps the two quests from being out of step.
			param.ActionsOnDialog.SetConditionsToComplete(QuestId.AA1_FindAltFuel, QuestConditions.AA1_FindAltFuel.CheckedAquamarineAmulet);
			param.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_FindAquamarines);
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			param.HighlightOnStart = true;
			param.DisableHighlightOnDialog = true;
		}
		else
			Actor.State.CurrentBehaviour = string.Empty;
	}
}
