/*
 * Places the actor at its Jangwa spawn with the minigame behaviour until the garbage truck quest
 * is completed, then passes to the done loader.
 */
using Lornevel.Story;

public class SBP_HectorHamster_GarbageTruckMinigame_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.PA3_GarbageTruck);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_HectorHamster_GarbageTruckDone_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "HectorHamsterSpawn";
		Actor.State.CurrentBehaviour = "SBP_HectorHamster_GarbageTruckMinigame";
	}
}
