/*
 * Fopstaartje gives the plastic recycling quest once the Fopstaartjes quest is completed. Targets
 * are left to the base class.
 */
using Lornevel.Story;

public class RecyclePlasticMonitor : QuestMonitor
{
    public RecyclePlasticMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.FopStaartje
            };
        }
    }

}
