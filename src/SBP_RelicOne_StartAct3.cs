/*
 * After its dialog, sends the relicone action code without calling the base post-dialog actions.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_RelicOne_StartAct3 : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        Actions.PressedButtonAction("relicone");
    }
}
