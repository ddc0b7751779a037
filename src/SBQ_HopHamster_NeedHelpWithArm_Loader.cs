/*
 * Keeps the hamster at the statue in QuestieVillage. Until QA2_HelpHop is completed, a click on
 * the highlighted hamster plays QA2_HopFeedbackHand. The loader never reports ready, so it never
 * hands over, and SetNextStoryState does nothing.
 */
using Lornevel.Story;

public class SBQ_HopHamster_NeedHelpWithArm_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHop);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Always false, so this loader stays in charge for good.
            return false;
        }
    }


    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "HopHamsterStatueSpawn";

        if (!ActiveInStory)
        {
            // Once QA2_HelpHop is done, the hamster has no behaviour or dialog.
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;

            // OnelinerGroup is set to 1 only when QA1_FixRacket is completed. Otherwise the stored
            // value is left as it is.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
                Actor.State.OnelinerGroup = 1;

            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA2_HopFeedbackHand;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        // Nothing happens on the hopHamster, he is stationary on the same spot
    }
}
