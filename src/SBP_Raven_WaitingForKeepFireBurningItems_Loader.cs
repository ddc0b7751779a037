/*
 * Keeps the raven at its spawn in the origin scene with no behaviour, and reports ready for the
 * Act 4 loader once the story's current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Raven_WaitingForKeepFireBurningItems_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Raven_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaOrigin;
        Actor.State.SpawnPoint = "RavenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
