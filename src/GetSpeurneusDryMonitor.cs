/*
 * Offers the quest from act 4 onward, not only during act 4. Speurneus is both its giver and its
 * target.
 */
using Lornevel.Story;

public class GetSpeurneusDryMonitor : QuestMonitor
{
    public GetSpeurneusDryMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
			{
				ActorId.Speurneus
			};
        }
    } 

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[]
			{
				ActorId.Speurneus
			};
        }
    } 
}
