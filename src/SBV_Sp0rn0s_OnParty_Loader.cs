using Lornevel.Story;

public class SBV_Sp0rn0s_OnParty_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Always false, so this party step never advances.
	/// </summary>
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
		Actor.State.SpawnPoint = "SpeurneusSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		// Same oneliner group as the other party guests.
		Actor.State.OnelinerGroup = 1;
	}
}
