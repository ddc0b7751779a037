/*
 * After an item is picked, waits for the item display panel to open and then close before playing
 * the new-song cutscene. When the cutscene ends, it triggers a loader check.
 */
using System.Collections;
using Lornevel.Story;

public class SBA_Hydira_NeedsNewSong : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions(ssr, ipp);
		StartCoroutine(DoStartCutScene ());
	}
	
	private IEnumerator DoStartCutScene()
	{
		while(!UIController.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}
		while(UIController.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}
        CutscenePanelParams cutsceneParams = new CutscenePanelParams
        { AssetBundleName = GlobalNames.AA5NewSongForHydira };
        UIController.StartCutscene(cutsceneParams, OnCutSceneEndedActions);
	}
	
	private void OnCutSceneEndedActions(IPanelController obj)
	{
		// The loaders are checked only after the cutscene has ended, not right after the item is
		// picked.
		this.Actor.ForceLoaderCheck();
	}
}
