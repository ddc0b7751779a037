/// <summary>
/// Idles Sibold at the Onsen jacuzzi with no behaviour until AA3_FixShipBalthasar is assigned,
/// which makes SBA_Sibold_RefuseToHelp_Loader ready.
/// </summary>
public class SBA_Sibold_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sibold_RefuseToHelp_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_FixShipBalthasar); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SiboldOnsenJacuzziSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
