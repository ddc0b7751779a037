using Lornevel;
using Lornevel.Story;

// Token: 0x02000133 RID: 307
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
