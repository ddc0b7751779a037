/*
 * Third step of the leak chain. Once Lime is completed, Alfons accepts cement. Using it removes
 * the cement, completes the Cement condition and ticks Cement on the ListFixDamItems checklist.
 * The Cement condition makes the loader ready and saves the sand loader as the next state.
 */
using Lornevel.Story;

public class SBV_Alfons_UseIconCement_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Each leak step is active once the previous step's condition is done, so the steps run in
        // the order bucket, lime, cement, sand, water.
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Lime); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Cement); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Clicking without the item replays the lime dialog from the previous step.
        parameters.OnClickDialog = DialogNames.VA5_AlfonsUseIconLime;
        parameters.UseIconItem = ActorId.Cement;
        parameters.OnItemDialog = DialogNames.VA5_AlfonsUseIconCement;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.Cement);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA5_FixLeak, new string[] { QuestConditions.VA5_FixLeak.Cement });
        parameters.ActionsOnItem.SetChecklistItems(ActorId.ListFixDamItems, new ActorId[] { ActorId.Cement }, null);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_UseIconSand_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
