/*
 * Always active. Verna at VernaSpawn in the lava village receives Sunflower items for quest
 * VA2_FeedVerna through QuestItemsReceiverParameters, with separate feedback, completion and click
 * dialogs. Readiness is that quest being completed, and SetNextStoryState records
 * SBV_Verna_WantsNestHeated_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Verna_WaitingForSunFlower_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FeedVerna);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        QuestItemsReceiverParameters param = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        param.UseIconItem = ActorId.Sunflower;
        param.QuestItem = QuestId.VA2_FeedVerna;
        param.FeedbackDialog = DialogNames.VA2_VernaFeedbackZonnebloemen;
        param.OnQuestCompleteDialog = DialogNames.VA2_VernaUseIconZonnebloemen;//deze moet slechts 1 keer worden gezegd
        param.OnClickDialog = DialogNames.VA2_VernaGeeftMissieZonnebloemen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Verna_WantsNestHeated_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
