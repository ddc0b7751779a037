/*
 * Leaves Kosmon at the looking spawn in the Jangwa scene with no behaviour until the act number is
 * above one.
 */
using Lornevel.Story;

public class SBP_Kosmon_WaitingAtEdge_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Kosmon_StartAct2_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KosmonLookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
