/*
 * After Sara's dialog runs its base actions, plays the family-reunion cutscene, and forces the
 * actor to reinitialize when the cutscene panel ends.
 */
using Lornevel.Story;

public class SBP_Sara_StartAct1 : DefaultStoryBehaviour
{
    protected override void AfterDialogActions (DialogMessageArgs args)
    {
        base.AfterDialogActions (args);

        var parameters = new CutscenePanelParams ()
        {
            AssetBundleName = GlobalNames.PA1FamilyReunionCutscene
        };
        UIController.StartCutscene (parameters, OnCutSceneEndedActions);
    }

    void OnCutSceneEndedActions (IPanelController obj)
    {
        Actor.ForceInitialize ();
    }
}
