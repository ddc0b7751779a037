/*
 * While QA2_GetSeeds is active, the Heron at HeronSpawn replays QA2_HeronGeeftMissieZaden on
 * click. Once that quest is completed, the loader switches to SBQ_Heron_GiveMissionSowField_Loader
 * and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_WaitingForSeeds_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.QA2_GetSeeds);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_GetSeeds);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        // If the quest is not active, for example once it is completed, the behaviour is cleared
        // instead.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA2_HeronGeeftMissieZaden;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_GiveMissionSowField_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
