/// <summary>
/// Places Balthasar idle on the Cosmic Mountain cliffs with no behaviour until the weigh-anchor
/// quest completes, which is the same quest that moves Aras on. Then it names the beach party
/// loader as next.
/// </summary>
public class SBA_Balthasar_BackForHydira_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Balthasar_BeachParty_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
    {
        get
        {
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_WeighAnchor);
        }
    }

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "BalthasarCliffsIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}

}
