/*
 * Gives Melia's ElfDust through the shared give-after-dialog base class, but only after
 * BA2_FindBackElfSisters is completed; before that she is not highlighted and clicks are ignored.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Melia_FoundSisters : SB_GiveSomethingAfterDialog
{
    protected override string StateIdOfItemToGive
    {
        get { return InstanceIds.ElfDust; }
    }

    /// <summary>
    /// Passes null to the base class.
    /// </summary>
    protected override int[] AcceptedDialogNodes
    {
        get { return null; }
    }

    protected override void DoInit()
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindBackElfSisters))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        // Clicks are forwarded to the base class only when the quest is complete; otherwise they
        // do nothing.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindBackElfSisters))
        {
            base.OnClickInRange();
        }
    }
}
