/*
 * Places Antwan at the shipwreck spawn in the abyss with no behaviour. It reports ready to hand
 * over to the gatekeeper loader once the stop-Hydira quest is assigned.
 */
using Lornevel.Story;

public class SBA_Antwan_AfterSecureShipHeapsGone_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA1_StopHydira);

    protected override string NextStoryStateLoader => "SBA_Antwan_Gatekeeper_A1_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "AntwanShipwreckIdlewaterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
