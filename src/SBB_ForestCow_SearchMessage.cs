/*
 * Supplies the forest cow's search board state id and quest condition to the SBB_SearchMessage
 * base.
 */
using Lornevel.Story;

public class SBB_ForestCow_SearchMessage : SBB_SearchMessage
{
    protected override string BoardStateId
    {
        get { return InstanceIds.ForestCowSearchBoard; }
    }

    protected override string ConditionToComplete
    {
        get { return QuestConditions.BA5_SpreadSearchMessage.ForestCow; }
    }
}
