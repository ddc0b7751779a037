/*
 * Holds the Heron at HeronSpawn while QA2_HelpHeron is assigned and the Rake is not yet in the
 * backpack. A click replays the mission dialog. Once the Rake is held, the loader moves to
 * SBQ_Heron_CleanField_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_WaitingForRake_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Active and ready are mutually exclusive through the Rake check. Picking up the Rake
            // turns this loader inactive and ready together.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_HelpHeron) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        if (!ActiveInStory)
        {
            // With no assignment, or once the Rake is held, the Heron has no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA2_HeronGeeftMissieGewassen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_CleanField_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
