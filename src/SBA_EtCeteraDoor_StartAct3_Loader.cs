/// <summary>
/// Places the et cetera door in the corridor with no behaviour, and moves to the materials loader
/// once the igloo-for-snow-monkeys quest is assigned.
/// </summary>
public class SBA_EtCeteraDoor_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_ThinkAboutMaterials_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_BuildIglooForSnowMonkeys);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;

        Actor.State.CurrentBehaviour = string.Empty;
    }

}
