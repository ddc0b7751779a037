/*
 * Snipverkouden's version of the search-message drop, naming its board and quest condition and
 * keeping the base use icon.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Snipverkouden_SearchMessage : SBB_SearchMessage
{
    protected override string BoardStateId
    {
        get { return InstanceIds.SnipSearchBoard; }
    }

    protected override string ConditionToComplete
    {
        get { return QuestConditions.BA5_SpreadSearchMessage.SnipVerkouden; }
    }
}
