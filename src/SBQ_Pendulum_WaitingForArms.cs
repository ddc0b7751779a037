/*
 * After an item is used on the pendulum, this turns on each clock hand whose quest condition is
 * completed, so either one hand or both show depending on how many have been delivered.
 */
using Lornevel.Story;

public class SBQ_Pendulum_WaitingForArms : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA4_HelpKnight);
        var pendulum = GetComponent<KnightPendulum>();
        if (quest.HasCompletedCondition(QuestConditions.QA4_HelpKnight.MinuteHand))
        {
            pendulum.ActivateMinuteHand();
        }

        if (quest.HasCompletedCondition(QuestConditions.QA4_HelpKnight.HourHand))
        {
            pendulum.ActivateHourHand();
        }
    }
}
