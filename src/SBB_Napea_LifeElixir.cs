/*
 * Gives the LifeElixir instance through the shared give-after-dialog base class, with null passed
 * as the accepted dialog nodes.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_LifeElixir : SB_GiveSomethingAfterDialog
{
    protected override string StateIdOfItemToGive
    {
        get { return InstanceIds.LifeElixir; }
    }

    protected override int[] AcceptedDialogNodes
    {
        get { return null; }
    }
}
