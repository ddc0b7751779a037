/*
 * Configures the gate as a quest-item receiver for PA2_OpenGateMetsaShrine using Wasilango. It
 * advances to the open-gate loader when that quest is completed.
 */
using Lornevel.Story;

public class SBP_WolfRavenGate_WaitingForWasilangos_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_WolfRavenGate_Open_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA2_OpenGateMetsaShrine); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "WolfRavenGateSpawn";
        QuestItemsReceiverParameters parameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        parameters.QuestItem = QuestId.PA2_OpenGateMetsaShrine;
        parameters.UseIconItem = ActorId.Wasilango;
        Actor.State.CurrentBehaviour = "SBP_WolfRavenGate_WaitingForWasilangos";
	}

    public override void SetNextStoryState()
    {
        // The prefab is switched to WolfRavenGateOpen before the base moves the state on.
        Actor.State.Prefab = "WolfRavenGateOpen";
        base.SetNextStoryState();
    }
}
