/*
 * Always-active loader placing Sibold at his village spawn. Clicking plays the enough-iron dialog.
 * Using the SiboldKettle item plays the kettle dialog, removes the kettle and completes the
 * GotKettle condition of QA1_GetKettleSibold. Once that quest is completed, the next loader is
 * SBQ_Sibold_MeltingIron_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_WaitingForKettle_Loader : StoryBehaviourLoader
{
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
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_GetKettleSibold);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.SiboldKettle;
		parameters.OnClickDialog = DialogNames.QA1_SiboldVoldoendeIjzer;
		parameters.OnItemDialog = DialogNames.QA1_SiboldUseIconKetel;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.SiboldKettle);
		// IsReadyForNextBehaviour waits for the whole quest to be completed, not only this
		// condition.
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_GetKettleSibold, new string[1] { QuestConditions.QA1_GetKettleSibold.GotKettle });
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Sibold_MeltingIron_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
