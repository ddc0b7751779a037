/// <summary>
/// Keeps Aras at the pilot spawn in the Kosmon office with no behaviour until the weigh-anchor
/// quest completes, then names the beach party loader as next.
/// </summary>
public class SBA_Aras_WeighAnchor_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Aras_BeachParty_Loader";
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
		this.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		this.Actor.State.SpawnPoint = "ArasNavigatiaPilotSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
