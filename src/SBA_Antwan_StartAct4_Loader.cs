/*
 * Puts Antwan at the cosmic mountain beach spawn with no behaviour, and moves on to the gatekeeper
 * loader once the aquamarine extraction quest is assigned.
 */
using Lornevel.Story;

public class SBA_Antwan_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Antwan_GateKeeper_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanMQBeachIdleLandSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
