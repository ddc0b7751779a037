/// <summary>
/// Starts Sibold chilling at the spawn point stored in the actor state.
/// </summary>
public class SBV_Sibold_AskForHelp : StoryBehaviour
{
	protected override void DoInit()
	{
		this.GetComponent<Sibold>().StartChilling(Actor.State.SpawnPoint);
	}
}
