/// <summary>
/// Places Balthasar at the beach dance spawn with no behaviour and oneliner group 1; it is never
/// ready, so no loader follows it.
/// </summary>
public class SBA_Balthasar_BeachParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "BalthasarBeachDanceSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
		this.Actor.State.OnelinerGroup = 1;
	}
}
