/*
 * First step of the leak chain. While VA5_FixLeak is assigned, Alfons repeats the mission dialog
 * on click and accepts the bucket. Using it removes the bucket, completes the Bucket condition and
 * ticks Bucket on the ListFixDamItems checklist. That condition makes the loader ready and saves
 * the lime loader as the next state.
 */
using Lornevel.Story;

public class SBV_Alfons_UseIconBucket_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixLeak); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Reads a single condition rather than quest completion, so it turns true as soon as the
        // bucket is handed over while VA5_FixLeak is still open.
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Bucket); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The click dialog stays the mission-giving one; the bucket dialog plays only when the
        // item is used.
        parameters.OnClickDialog = DialogNames.VA5_AlfonsGeeftMissieLek;
        parameters.UseIconItem = ActorId.Bucket;
        parameters.OnItemDialog = DialogNames.VA5_AlfonsUseIconBucket;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.Bucket);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA5_FixLeak, new string[] { QuestConditions.VA5_FixLeak.Bucket });
        parameters.ActionsOnItem.SetChecklistItems(ActorId.ListFixDamItems, new ActorId[] { ActorId.Bucket }, null);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_UseIconLime_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
