/*
 * Places the rainbow serpent at its spawn in the Jangwa scene with no behaviour, and reports ready
 * for the Act 4 loader once the story's current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_RainbowSerpent_StartAct3_Loader : StoryBehaviourLoader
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
            return nameof(SBP_RainbowSerpent_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "RainbowSerpentSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
