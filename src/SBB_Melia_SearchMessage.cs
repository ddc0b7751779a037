/*
 * Melia's version of the search-message drop: it names her board and quest condition, and moves
 * the use icon's show distance to her interaction distance.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Melia_SearchMessage : SBB_SearchMessage
{
    protected override string BoardStateId
    {
        get { return InstanceIds.MeliaSearchBoard; }
    }

    protected override string ConditionToComplete
    {
        get { return QuestConditions.BA5_SpreadSearchMessage.Melia; }
    }

    protected override void AddUseIcon()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        // Set before Init so the icon is configured with this distance from the start.
        target.showIconDistance = Info.interactionDistance;
        target.Init(Info.UseIconAnchor, ActorId.SearchMessage);
    }
}
