/*
 * Always-active loader that parks Aristameles in the wisdom field scene at the "Aristameles" spawn
 * with no dialog or behaviour; because IsReadyForNextBehaviour is false, no later loader ever
 * takes over.
 */
using Lornevel.Story;

public class SBB_Aristameles_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        QuestManager questMan = GameController.Story.QuestMan;
        // Group 1 is set before BA4_MakeNibblePale completes or after BA5_DriveAwayKobolds
        // completes; in the stretch between the two, the existing group is left unchanged.
        if (!questMan.IsCompleted(QuestId.BA4_MakeNibblePale) || questMan.IsCompleted(QuestId.BA5_DriveAwayKobolds))
        {
            Actor.State.OnelinerGroup = 1;
        }

        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.SpawnPoint = "Aristameles";
    }

    public override void SetNextStoryState()
    {
    }
}
