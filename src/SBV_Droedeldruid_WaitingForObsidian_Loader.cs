/// <summary>
/// Delton's obsidian hand-in step in the cave, active until quest VA2_HelpDelton is completed.
/// Handing over Obsidian for quest VA2_CollectTheObsidian completes the Obsidian condition of
/// VA2_HelpDelton and gives a FuelStone. IsReadyForNextBehaviour is always false and
/// SetNextStoryState does nothing, so this loader names no successor.
/// </summary>
public class SBV_Droedeldruid_WaitingForObsidian_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HelpDelton);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";

        // After the quest is completed, Delton stays at his spawn point but runs no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var parameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();

        // Only the Obsidian condition is listed, so the spell conditions completed earlier are
        // left as they are.
        parameters.ActionsOnQuestCompleted.SetConditionsToComplete(QuestId.VA2_HelpDelton, new[] { QuestConditions.VA2_HelpDelton.Obsidian });
        parameters.ActionsOnQuestCompleted.AddItemToGive(Lornevel.Story.ActorId.FuelStone);
        parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieObsidiaan;
        parameters.OnQuestCompleteDialog = DialogNames.VA2_DroedeldruidObsidiaanDone;
        parameters.FeedbackDialog = DialogNames.VA2_DroedeldruidFeedbackObsidiaan;
        parameters.QuestItem = QuestId.VA2_CollectTheObsidian;
        parameters.UseIconItem = Lornevel.Story.ActorId.Obsidian;
    }
    public override void SetNextStoryState()
    {
        
    }
}
