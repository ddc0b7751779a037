/*
 * Keeps Socratak at his Wisdom Field spawn with no dialog and no behaviour, whatever the story
 * progress, and never hands over to another loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Socratak_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        // Empty dialog and behaviour names leave him with nothing to do when clicked.
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.SpawnPoint = "Socratak";
    }

    public override void SetNextStoryState()
    {
    }
}
