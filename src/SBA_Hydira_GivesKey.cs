/*
 * After Hydira's key dialog, completes the curse and mystery quest conditions and runs the base
 * dialog actions. It then waits for the item display panel to open and close before playing the
 * kiss cutscene. When the cutscene ends, it speaks a oneliner and triggers a loader check.
 */
using System.Collections;
using Lornevel.Story;

public class SBA_Hydira_GivesKey : DefaultStoryBehaviour
{
	protected override void AfterDialogActions (DialogMessageArgs args)
	{
		// Both conditions are written into the same save request, args.ssr, before the base
		// actions run.
		GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_LiftCurseOndine, 
			QuestConditions.AA2_LiftCurseOndine.LiftedCurse, args.ssr);
		GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_SolveMysteryAquaria, 
			QuestConditions.AA1_SolveMysteryAquaria.SolvedMistery, args.ssr);
		base.AfterDialogActions(args);
		StartCoroutine(DoStartCutScene ());
	}
	
	private IEnumerator DoStartCutScene()
	{
		// Waiting first for the panel to appear matters, because checking only for it to be closed
		// would pass immediately if the panel has not opened yet.
		while(!UIController.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}
		while(UIController.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}
        CutscenePanelParams cutsceneParams = new CutscenePanelParams
        { AssetBundleName = GlobalNames.AA5TheKiss };
        UIController.StartCutscene(cutsceneParams, OnCutSceneEndedActions);

	}
	
	private void OnCutSceneEndedActions(IPanelController obj)
	{
        PlayerOneliners.SpeakOneliner("KeyBotanicGarden", 1f, true);
		this.Actor.ForceLoaderCheck();
	}
}
