/*
 * Aras gives the mysterious monkey quest while the Terra Magnetica quest is assigned. Targets are
 * left to the base class.
 */
using Lornevel.Story;

public class QuestionMysteriousMonkeyMonitor : QuestMonitor
{

    public QuestionMysteriousMonkeyMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return (QuestMan.IsAssigned(QuestId.AA5_GetTerraMagnetica));
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Aras
            };
        }
    }
}
