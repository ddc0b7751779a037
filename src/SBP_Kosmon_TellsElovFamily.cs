/*
 * After the base dialog actions run, starts the Kosmon-and-Elov reunion cutscene.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_TellsElovFamily : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        base.AfterDialogActions(args);

        UIController.StartCutscene(GlobalNames.PA5KosmonAndElovReunite);
    }
}
