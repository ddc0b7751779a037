using Lornevel.Story;

public class SBV_Oppervulkama_OnParty_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Always false, so the party is the last Oppervulkama step.
	/// </summary>
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
		Actor.State.SpawnPoint = "OppervulkamaSpawn";
		// Uses a behaviour that suppresses oneliners at the party.
		Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
	}
}
