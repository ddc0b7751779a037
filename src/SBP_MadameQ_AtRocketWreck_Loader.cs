/*
 * Moves Madame Q to the ship spawn in the Jangwa scene with no behaviour, ready to advance once
 * the find-dream-sleepers quest is assigned.
 */
using Lornevel.Story;

public class SBP_MadameQ_AtRocketWreck_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_MadameQ_CandidateDreamSleeper_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQShipSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
