/*
 * Zarek step that waits for the right cane. ActiveInStory and IsReadyForNextBehaviour are exact
 * opposites, both based on whether QA5_FindWhiteCane is completed. The next loader is the has-cane
 * one.
 */
using Lornevel.Story;

public class SBQ_Zarek_UseIconWhiteCane_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsCompleted(QuestId.QA5_FindWhiteCane);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_FindWhiteCane);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "ZarekSpawn";

        // Once the quest is completed, behaviour and dialog are cleared while scene and spawn stay
        // set.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        // Keeps the mission dialog as the current dialog, which SBQ_Zarek_UseIconWhiteCane replays
        // on a click in range.
        Actor.State.CurrentDialog = DialogNames.QA5_ZarekGeeftMissieBlindenstok;
        Actor.State.CurrentBehaviour = nameof(SBQ_Zarek_UseIconWhiteCane);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Zarek_HasWhiteCane_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
