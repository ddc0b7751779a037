/*
 * Places the raven-eagle at its spawn in the Metsa scene with no behaviour, and reports ready for
 * the Act 4 loader once the story's current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_RavenEagle_StartAct3_Loader : StoryBehaviourLoader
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
            return nameof(SBP_RavenEagle_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RavenEagleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
