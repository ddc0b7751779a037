/*
 * After the base dialog actions run, starts the game-over cutscene, marks act 5 finished using the
 * dialog's save request, and records two button actions.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_EndParty : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        base.AfterDialogActions(args);

        UIController.StartCutscene(GlobalNames.PA5GameOver);
        GameController.Story.SetActFinished(5, args.ssr);
        Actions.PressedButtonAction("planetapie5");
        Actions.PressedButtonAction("graduated");
    }
}
