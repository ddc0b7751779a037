/*
 * Keeps the actor idle at its Jangwa spawn until the keep-fire-burning quest is assigned, then
 * hands over to the loader that gives the garbage truck quest.
 */
using Lornevel.Story;

public class SBP_HectorHamster_StartAct3_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_KeepFireBurning);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_HectorHamster_GivesQuestGarbageTruck_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "HectorHamsterSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
