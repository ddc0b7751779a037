/*
 * Places Antwan at the cave spawn with no behaviour. It hands over to the secure-ship loader once
 * the secure-dangerous-ship quest is assigned.
 */
using Lornevel.Story;

public class SBA_Antwan_MovedStonefish_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA1_SecureDangerousShip);

    protected override string NextStoryStateLoader => "SBA_Antwan_SecureShip_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "AntwanCaveIdlewaterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
