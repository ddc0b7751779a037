/*
 * After its dialog ends, this behaviour waits for the item display panel to open and then close,
 * then plays the act 5 cutscene. When the cutscene ends, it marks act 5 finished, saves, and loads
 * the cosmic mountain scene at the end-party spawn.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

class SBA_MadameQ_WeighAnchorEnd : DefaultStoryBehaviour {

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        base.AfterDialogActions(args);
        //Wacht op de itemdisplay 
        StartCoroutine(DoAfterDialogActions());
    }

    IEnumerator DoAfterDialogActions()
    {
        // The panel may not be open yet when the dialog ends. Without this first wait, the second
        // loop would exit at once.
        while(!UIController.Instance.IsPanelActive("DisplayItemPanel"))
        {
            yield return null;
        }
        while(UIController.Instance.IsPanelActive("DisplayItemPanel"))
        {
            yield return null;
        }

        var cutsceneParams = new CutscenePanelParams();
        cutsceneParams.AssetBundleName = GlobalNames.AA5CutsceneAct5;
        UIController.StartCutscene(cutsceneParams, OnCutSceneEndedActions);
    }

    void OnCutSceneEndedActions(IPanelController panelBack)
    {
        //	* Markeer AA5 actstatus (opslaan) 
        var stateSaveRequest = new StateSaveRequest();
        GameController.Story.SetActFinished(5, stateSaveRequest);
        Actions.PressedButtonAction("aquarie5");
        //	* Laader opstarten 	* Niveau * Marché cosmique 	* Point d'apparition * PlayerEndPartySpawn

        stateSaveRequest.Execute();
        GameController.Instance.LoadScene(GlobalNames.AquarieCosmicMountain, "PlayerEndPartySpawn");

    }

}
