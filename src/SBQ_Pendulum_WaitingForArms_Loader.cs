/*
 * Loader for the stage in which the pendulum waits for two clock hands. Each use of a clock hand
 * item plays a dialog, removes the item, completes one hand condition and forces a loader check.
 * The stage is ready when both the minute and hour conditions are complete, and it then hands over
 * to the set-clock loader.
 */
using Lornevel.Story;

public class SBQ_Pendulum_WaitingForArms_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA4_HelpKnight);
            return quest.HasCompletedCondition(QuestConditions.QA4_HelpKnight.MinuteHand)
                   && quest.HasCompletedCondition(QuestConditions.QA4_HelpKnight.HourHand);
        }
    }

    protected override bool ActiveInStory => true;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieCastle;
        Actor.State.SpawnPoint = "PendulumSpawn";
        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        paras.HighlightOnStart = false;
        paras.OnClickDialog = DialogNames.QA4_RidderPendulumUseIconKlok;
        paras.UseIconItem = ActorId.ClockHand;
        paras.OnItemDialog = DialogNames.QA4_RidderPendulumUseIconWijzers;
        paras.ActionsOnItem.AddItemToRemove(ActorId.ClockHand);
        var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA4_HelpKnight);
        // The condition is chosen when this method runs. With neither hand done it is HourHand;
        // once HourHand is done it is MinuteHand.
        var conditionToComplete = quest.HasCompletedCondition(QuestConditions.QA4_HelpKnight.HourHand) ? QuestConditions.QA4_HelpKnight.MinuteHand : QuestConditions.QA4_HelpKnight.HourHand;
        paras.ActionsOnItem.SetConditionsToComplete(QuestId.QA4_HelpKnight, conditionToComplete);
        paras.ForceLoaderOnItem = true;
        Actor.State.CurrentBehaviour = nameof(SBQ_Pendulum_WaitingForArms);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Pendulum_SetClock_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
