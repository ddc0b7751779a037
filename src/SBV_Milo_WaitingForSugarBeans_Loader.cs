/*
 * Handles Milo's part of VA4_DistributeSugarBeans. While the quest is assigned and the Milo
 * condition is still open, giving SugarBeans plays a dialog, completes that condition and queues
 * the item's removal. After VA5_FillFueltank is completed, the next loader is
 * SBV_Milo_OnParty_Loader.
 */
using Lornevel.Story;

public class SBV_Milo_WaitingForSugarBeans_Loader : StoryBehaviourLoader
{
    private static readonly string Character = QuestConditions.VA4_DistributeSugarBeans.Milo;

    protected override bool ActiveInStory
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_DistributeSugarBeans);
            // False both before the quest is assigned and after Milo's condition is completed, so
            // the item settings below apply only in between.
            return quest.Assigned && !quest.HasCompletedCondition(Character);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBV_Milo_OnParty_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "MiloSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.UseIconItem = ActorId.SugarBeans;
        dsbp.OnItemDialog = DialogNames.VA4_MiloUseIconDoopsuiker;
        dsbp.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, Character);
        dsbp.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
        dsbp.ForceLoaderOnItem = true;
    }
}
