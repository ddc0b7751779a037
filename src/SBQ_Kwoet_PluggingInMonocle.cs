/*
 * Kwoet behaviour for the monocle stage: after its dialog it plugs the monocle in, and when the
 * plug-in cutscene ends it starts the next dialog and forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Kwoet_PluggingInMonocle : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        SBQ_Monocle_InKwoetTower.PlugInMoncle();
    }

    public void OnEnable()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    public void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void OnCutsceneFinished(string cutscene)
    {
        // Any other cutscene ending is ignored.
        if (cutscene != GlobalNames.QA4PlugInMonocleCutscene)
        {
            return;
        }

        GameController.Story.DialogMan.StartDialog(DialogNames.QA4_KwoetKosmonDirecteur);
        Actor.ForceLoaderCheck();
    }
}
