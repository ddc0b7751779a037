/*
 * Second step of the leak chain. Once Bucket is completed, Alfons accepts lime. Using it removes
 * the lime, completes the Lime condition and ticks Lime on the ListFixDamItems checklist. The Lime
 * condition makes the loader ready and saves the cement loader as the next state.
 */
using Lornevel.Story;

public class SBV_Alfons_UseIconLime_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Active state is derived from the bucket step's condition, so this loader can only become
        // active after the bucket has been handed over.
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Bucket); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Lime); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Clicking without the item replays the bucket dialog from the previous step.
        parameters.OnClickDialog = DialogNames.VA5_AlfonsUseIconBucket;
        parameters.OnItemDialog = DialogNames.VA5_AlfonsUseIconLime;
        parameters.UseIconItem = ActorId.Lime;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.Lime);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA5_FixLeak, new string[] { QuestConditions.VA5_FixLeak.Lime });
        parameters.ActionsOnItem.SetChecklistItems(ActorId.ListFixDamItems, new ActorId[] { ActorId.Lime }, null);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_UseIconCement_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
