/*
 * Always-active loader that puts Sibold at his village spawn with a highlighted mission dialog
 * whose actions assign QA1_HelpSibold. Once that quest is assigned, the next loader is
 * SBQ_Sibold_WaitingForScrapIron_Loader and the state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_A1MissionScrapIron_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Shared by the dialog action and IsReadyForNextBehaviour, so assigning it in the dialog is
	/// what moves Sibold on.
	/// </summary>
	private static readonly QuestId MyQuest = QuestId.QA1_HelpSibold;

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
			return GameController.Story.QuestMan.IsAssigned(MyQuest);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.QA1_SiboldGeeftMissieOudIjzer;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.ActionsOnDialog.AddQuestToAssign(MyQuest);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Sibold_WaitingForScrapIron_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
