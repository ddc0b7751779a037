/// <summary>
/// Puts Calypso Jack at the toasting spawn in Port Aquas with the waiting-for-bar-fix behaviour,
/// and moves on to the thank-you loader once the calypso bar action plan quest is completed.
/// </summary>
public class SBA_CalypsoJack_WaitingForThingsToFixBar_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_CalypsoJack_SaysThanks_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return  QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "CalypsoJackPortAquasToastingSpawn";
        Actor.State.CurrentBehaviour = "SBA_CalypsoJack_WaitingForThingsToFixBar";
    }

}
