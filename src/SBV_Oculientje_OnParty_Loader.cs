using Lornevel.Story;

public class SBV_Oculientje_OnParty_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Always false, so this loader is the final party step and never advances.
	/// </summary>
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
		Actor.State.SpawnPoint = "OculientjeSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		// Oneliner group 1 selects which oneliners play at the party.
		Actor.State.OnelinerGroup = 1;
	}
}
