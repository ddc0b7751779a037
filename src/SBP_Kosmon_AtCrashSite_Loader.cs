/*
 * Keeps Kosmon at his spawn in the Jangwa scene with no behaviour, and reports readiness to
 * advance once the hacking device quest is assigned.
 */
using Lornevel.Story;

public class SBP_Kosmon_AtCrashSite_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Kosmon_GiveQuestTurnOnLycia_Loader";

    public override bool IsReadyForNextBehaviour {
        get {
            return QuestMan.IsAssigned(QuestId.PA1_MakeHackingDevice);
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KosmonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
