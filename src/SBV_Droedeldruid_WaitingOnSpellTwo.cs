/*
 * On init, shrinks Delton at his spawn point. When the VA2_DroedeldruidUseIconSpreuk2 dialog ends
 * on node 4 or 5, it completes the SpellTwo condition of VA2_HelpDelton, then forces a loader
 * check once the request is saved.
 */
using Lornevel.Story;

public class SBV_Droedeldruid_WaitingOnSpellTwo : DefaultStoryBehaviour
{
    private static readonly int correctSpellNode1 = 4;
    private static readonly int correctSpellNode2 = 5;

    protected override void DoInit()
    {
        // Base initialisation runs before the size change.
        base.DoInit();
        GetComponent<DroedelDruidDelton>().MakeDeltonSmall(Actor.State.SpawnPoint);
    }

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA2_DroedeldruidUseIconSpreuk2)
        {
            if (args.node == correctSpellNode1 || args.node == correctSpellNode2)
            {
                GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_HelpDelton, QuestConditions.VA2_HelpDelton.SpellTwo, args.ssr);
                // The check waits for the save, so the loader's count already includes SpellTwo.
                args.ssr.AddCallback(delegate (StateSaveRequest result)
                {
                    Actor.ForceLoaderCheck();
                });
            }
        }
    }
}
