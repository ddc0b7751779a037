/*
 * Handles how the VA2_DroedeldruidUseIconSpreuk dialog ends. Ending on node 9 or 10 fires the
 * MagicDelton button action and completes the SpellOne condition of VA2_HelpDelton; any other node
 * does nothing.
 */
using Lornevel.Story;

public class SBV_Droedeldruid_WaitingOnSpellOne : DefaultStoryBehaviour
{
    private static readonly int correctSpellNode1 = 9;
    private static readonly int correctSpellNode2 = 10;
    
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA2_DroedeldruidUseIconSpreuk)
        {
            if (args.node == correctSpellNode1 || args.node == correctSpellNode2)
            {
                Actions.PressedButtonAction("MagicDelton");
                GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_HelpDelton, QuestConditions.VA2_HelpDelton.SpellOne, args.ssr);
                // The loader check waits for the save, so the loader sees the completed condition.
                args.ssr.AddCallback(delegate (StateSaveRequest result)
                {
                    Actor.ForceLoaderCheck();
                });
            }
        }
    }
}
