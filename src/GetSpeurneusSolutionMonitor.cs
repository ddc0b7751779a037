/*
 * Monitor for the Speurneus solution quest: completion comes from the quest manager, and Speurneus
 * is its only target.
 */
using Lornevel;
using Lornevel.Story;

public class GetSpeurneusSolutionMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_GetSpeurneusSolution);
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Speurneus };
        }
    }
}
