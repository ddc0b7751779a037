/*
 * Assignable after FreePortAquas completes and given by Flip. The toilet becomes the target only
 * once the Calypso action plan quest is assigned; before that there is none.
 */
using Lornevel.Story;

public class FindSeaCowMonitor : QuestMonitor
{
    public FindSeaCowMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); }
    }

    public override ActorId[] Givers
    {
        get { return new[] { ActorId.Flip }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            if (QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar))
                return new[] { ActorId.Toilet };
            return QuestMonitor.EmptyActorIdList;
        }
    }
}
