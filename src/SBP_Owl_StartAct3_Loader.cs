/*
 * Places the owl at its teaching spawn in the Cyrimex school scene with no behaviour, and reports
 * ready for the Act 4 loader once the story's current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Owl_StartAct3_Loader : StoryBehaviourLoader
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
            return nameof(SBP_Owl_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "OwlTeachingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
