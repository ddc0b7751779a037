/*
 * Describes the laundry quest: it is offered as soon as the petrol collecting quest is assigned,
 * not completed, so the two can run together. The dirty clothes are discardable on completion.
 */
using Lornevel;
using Lornevel.Story;

public class SearchLaundryMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Alfie };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Alfie };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted { get { return new ActorId[] { ActorId.DirtyClothes }; } }
}
