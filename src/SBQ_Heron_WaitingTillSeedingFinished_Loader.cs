/*
 * While QA2_SowHarvestCrops is active and fewer than 25 plants are recorded in QuestieLand's scene
 * state, the Heron replays QA2_HeronZaaiEnOogst on click. Once the quest is completed, the loader
 * moves to SBQ_Heron_UseIconHarvestedCrops_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_WaitingTillSeedingFinished_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // For example, plantsplanted at 24 keeps this active, while 25 turns it inactive even
            // before the quest completes.
            return GameController.Story.QuestMan.IsActive(QuestId.QA2_SowHarvestCrops) && GameController.Story.SceneStateMan.GetSceneState(GlobalNames.QuestieLand).GetNumber("plantsplanted") < 25;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_SowHarvestCrops);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        if (!ActiveInStory)
        {
            // Between planting 25 plants and completing the quest, the Heron has no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA2_HeronZaaiEnOogst;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_UseIconHarvestedCrops_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
