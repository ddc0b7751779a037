/*
 * Assignable after the second time thief is dismantled. Targets form a sequence: MadameQ until her
 * design dialog finishes, then the green stone notebook until it is in the backpack, then none.
 */
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class DestroyTimeTravelMachineMonitor : QuestMonitor
{
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);

    public override ActorId[] Givers => new[] {ActorId.Speurneus};

    public override ActorId[] Targets
    {
        get
        {
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MQUseIconDesignTimeTravelMachine))
                return new[] {ActorId.MadameQ};
            
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.NotebookGreenStone))
                return new[] {ActorId.NotebookGreenStone};
            
            return EmptyActorIdList;
        }
    }
}
