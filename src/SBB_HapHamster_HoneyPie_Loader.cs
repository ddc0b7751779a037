/*
 * Decides where Hap Hamster stands in the refectory. While AttractBears is assigned and neither
 * the honey pie nor the quest is done, he waits at the talk spawn with the honey-pie dialog and
 * behaviour. Otherwise he cooks idly at the cooking spawn. It never reports ready for a next
 * behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_HapHamster_HoneyPie_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_AttractBears) &&
                   !Actor.State.GetBool("honeypieMade") && !GameController.Story.QuestMan.IsCompleted(QuestId.BA5_AttractBears);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        // After the behaviour sets honeypieMade and re-checks, this branch fails and the hamster
        // goes to the cooking spawn with the idle behaviour.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentDialog = DialogNames.BA5_HapHamsterHoningTaart;
            Actor.State.CurrentBehaviour = "SBB_HapHamster_HoneyPie";
        }
        else
        {
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = "SB_HapHamster_Idle";
        }
    }

    public override void SetNextStoryState() { }
}
