/*
 * Locked start for the etcetera lock: in the corridor with no behaviour, ready to advance once the
 * find-key-etcetera quest is assigned.
 */
using Lornevel.Story;

public class SBP_EtceteraLock_Locked_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_EtceteraLock_Active_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_FindKeyEtcetera);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "EtceteraLockSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
