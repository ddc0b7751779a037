/*
 * Keeps Madame Q at her Jangwa spawn with no behaviour, ready to advance once either the
 * switch-on-Lycia or the find-dream-sleepers quest is assigned.
 */
using Lornevel.Story;

public class SBP_MadameQ_AtCrashSite_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_MadameQ_AtRocketWreck_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_SwitchOnLycia) || QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
