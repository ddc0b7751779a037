/*
 * Offers the scrap iron mission: the click dialog assigns the iron-for-letter quest and uses the
 * ForceLoader evaluation. ActiveInStory and IsReadyForNextBehaviour are exact opposites over that
 * assignment, so the loader is active until the quest is assigned and ready from then on, when it
 * hands over to the scrap iron use-icon loader and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_GiveMissionGetScrapIron_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetIronForLetter);
		}
	}
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetIronForLetter);
		}
	}
	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldInsideJacuzziSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA3_SiboldGeeftMissieWater;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_GetIronForLetter);
	}
	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_UseIconScrapIron_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
