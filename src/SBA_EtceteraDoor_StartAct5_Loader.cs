/// <summary>
/// Places the Et Cetera door in the corridor with the SBA_EtCeteraDoor_SpeurneusNotThere behaviour
/// until the find-Polpo quest is assigned. Then it names the SpeurneusIsWorking loader, which keeps
/// the spawn but clears the behaviour.
/// </summary>
public class SBA_EtceteraDoor_StartAct5_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_EtceteraDoor_SpeurneusIsWorking_Loader";
		}
	}
	
	public override bool IsReadyForNextBehaviour
    {
        get
        {
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA5_FindPolpo);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        this.Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        this.Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_SpeurneusNotThere";
    }
}
