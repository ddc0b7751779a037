/*
 * Places Yuki at SpawnPointYuki in the swamp. While the sugar-beans quest is assigned and Yuki's
 * condition is still open, Yuki accepts the sugar beans. Using them completes that condition,
 * removes the beans and forces the loader on item use. Otherwise the behaviour is cleared. The
 * volcano-fixed loader follows only after VA5_TurnOnVulcano is completed.
 */
using Lornevel.Story;

public class SBV_Yuki_WaitingForSugarBeans_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Yuki's condition within VA4_DistributeSugarBeans, used both to test and to complete it.
    /// </summary>
    private static readonly string Character = QuestConditions.VA4_DistributeSugarBeans.Yuki;

    protected override bool ActiveInStory
    {
        get
        {
            Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_DistributeSugarBeans);
            // False before the quest is assigned and again after the beans were delivered, so the
            // item use is offered only once.
            return quest.Assigned && !quest.HasCompletedCondition(Character);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointYuki";
        // When inactive, only the behaviour is cleared; the actor stays at the spawn point.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.UseIconItem = ActorId.SugarBeans;
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, new string[] { Character });
        parameters.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
        parameters.OnItemDialog = DialogNames.VA4_YukiUseIconDoopsuiker;
        // Forcing the loader on item use makes the loader re-evaluate right after delivery, when
        // ActiveInStory has turned false.
        parameters.ForceLoaderOnItem = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Yuki_VulcanoFixed_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
