/*
 * Places Lama at its Jangwa spawn point with no behaviour for the rest of act 3; the readiness
 * check stays false until the current act number is above 3.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for starting Lama scene in act 3.
/// </summary>
public class SBP_Lama_StartAct3_Loader : StoryBehaviourLoader {
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override string NextStoryStateLoader => "SBP_Lama_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "LamaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
