/*
 * Quest monitor that becomes assignable once the ClearWaterOnsen quest is completed and is given
 * by Veiligeit. It points the player to the bugging device spot and lets the bugging device be
 * discarded on completion.
 */
using Lornevel.Story;

public class EavesdropOnNajadeMonitor : QuestMonitor
{
    public EavesdropOnNajadeMonitor() { }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen); }
    }

    public override ActorId[] Givers
    {
        get { return new[] { ActorId.Veiligeit }; }
    }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.BuggingDeviceSpot }; }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get { return new[] { ActorId.BuggingDevice }; }
    }
}
