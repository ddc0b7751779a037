/*
 * Configures SB_GiveSomethingAfterDialog with the LubricatingOil instance id and accepted dialog
 * nodes 25, 26 and 27.
 */
using Lornevel.Story;

public class SBB_MadameQ_Oil : SB_GiveSomethingAfterDialog
{
    private readonly int[] giveOilNodes = {25, 26, 27};

    protected override string StateIdOfItemToGive => InstanceIds.LubricatingOil;

    protected override int[] AcceptedDialogNodes => giveOilNodes;
}
