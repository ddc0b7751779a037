/*
 * Always-active loader that places Sibold at the kettle spawn with SBQ_Sibold_MeltingIron as
 * behaviour and the kettle dialog as current dialog, without behaviour parameters. Once the act
 * goes past 1 it writes the next loader name and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_MeltingIron_Loader : StoryBehaviourLoader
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
			// E.g. act 1 keeps this stage; act 2 or later advances.
			return GameController.Story.CurrentAct > 1;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldKettleSpawn";
		Actor.State.CurrentBehaviour = typeof(SBQ_Sibold_MeltingIron).Name;
		Actor.State.CurrentDialog = DialogNames.QA1_SiboldUseIconKetel;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sibold_GiveMissionScrapIron_Loader";
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
