/*
 * After the dialog, plays the take-off cutscene bundle; the cutscene's end callback forces a
 * loader check on the actor.
 */
using Lornevel.Story;
public class SBA_MadameQ_TakeOff : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		CutscenePanelParams cutsceneParams = new CutscenePanelParams
		{
			AssetBundleName = GlobalNames.AA1TakeOffCutscene
		};
		UIController.StartCutscene(cutsceneParams, OnCutsceneEnded);
	}
	private void OnCutsceneEnded(IPanelController obj)
	{
		Actor.ForceLoaderCheck();
	}
}
