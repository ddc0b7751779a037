/*
 * Safe behaviour before the key is owned: a click speaks a player one-liner, the locked variant
 * once both music box dialogs have been finished.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_KeyOneliner : StoryBehaviour
{
    protected override void DoInit()
    {}

    protected override void OnClickInRange()
    {
        DialogManager dm = GameController.Story.DialogMan;
        if (dm.IsDialogFinished(DialogNames.AA1_ArasMusicBox) && dm.IsDialogFinished(DialogNames.AA1_OculientjeMusicBox))
            PlayerOneliners.SpeakOneliner("SafeSpybondLocked", 3, 1f, true);
        else
            PlayerOneliners.SpeakOneliner("SafeSpybond", 3, 1f, true);
    }
}
