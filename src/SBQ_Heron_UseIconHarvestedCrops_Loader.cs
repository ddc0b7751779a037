/*
 * Always active. Gives the Heron the crop hand-in behaviour and its dialog, and switches to
 * SBQ_Heron_Gatekeeper_Loader once QA2_HelpHeron is completed.
 */
using Lornevel.Story;

public class SBQ_Heron_UseIconHarvestedCrops_Loader : StoryBehaviourLoader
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
            // Completed by the hand-in behaviour once 25 crops have been counted.
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHeron);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";
        // Set directly rather than through default parameters, so the behaviour itself runs the
        // crop icon.
        Actor.State.CurrentBehaviour = "SBQ_Heron_UseIconHarvestedCrops";
        Actor.State.CurrentDialog = DialogNames.QA2_HeronUseIconHarvestedCrops;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_Gatekeeper_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
