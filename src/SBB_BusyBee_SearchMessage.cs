/*
 * Supplies the busy bee's search board state id and quest condition to the SBB_SearchMessage base.
 */
using Lornevel.Story;

public class SBB_BusyBee_SearchMessage : SBB_SearchMessage
{
    protected override string BoardStateId
    {
        get { return InstanceIds.BusyBeeSearchBoard; }
    }

    protected override string ConditionToComplete
    {
        get { return QuestConditions.BA5_SpreadSearchMessage.BusyBee; }
    }
}
