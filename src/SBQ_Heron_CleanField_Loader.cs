/*
 * Places the Heron in QuestieLand while the backpack holds the Rake. A click on the highlighted
 * Heron plays QA2_HeronUseIconHark and assigns the QA2_CleanField and QA2_DisposeBags quests. When
 * the loader advances it switches to SBQ_Heron_GiveMissionGetSeeds_Loader and saves the actor
 * state.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_CleanField_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both quests must be completed. Finishing only one of them keeps this loader in
            // place.
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_CleanField) && GameController.Story.QuestMan.IsCompleted(QuestId.QA2_DisposeBags);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        // Without the Rake, the Heron still spawns at HeronSpawn but has no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA2_HeronUseIconHark;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_CleanField);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_DisposeBags);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_GiveMissionGetSeeds_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
