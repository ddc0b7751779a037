/*
 * Places Madame Q at the Planetapie door in the corridor with no behaviour until the find-Sara
 * quest is assigned.
 */
using Lornevel.Story;

public class SBP_MadameQ_AtGatePlanetapie_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_MadameQ_AtCrashSite_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_FindSara);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MadameQAtPlanetapieDoor";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
