/// <summary>
/// Idles Najade in the mechanic lab with no behaviour. It becomes ready for the receive-trunk
/// loader when the metal trunk is in the backpack or AA1_SecureDangerousShip is already completed.
/// </summary>
public class SBA_Najade_MQPresent_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return 
                GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.MetalTrunk) ||
                QuestMan.IsCompleted(QuestId.AA1_SecureDangerousShip);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_ReadyToReceiveMetalTrunk_Loader"; }
    }
}
