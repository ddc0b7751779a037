/*
 * After the actor's dialog, plays the AA2SpeurneusDistractsHydira cutscene. Its end callback
 * assigns AA2_RecoverHarpFromHydira and forces loader checks on four other actors. It then
 * reinitialises this actor and saves.
 */
using Lornevel.Story;

public class SBA_Speurneus_WantsToShareNewsAboutCrashTapeWithAras : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		CutscenePanelParams cutscenePanelParams = new CutscenePanelParams
		{
			AssetBundleName = GlobalNames.AA2SpeurneusDistractsHydira
		};
		UIController.StartCutscene(cutscenePanelParams, OnCutsceneEnded);
	}

	private void OnCutsceneEnded(IPanelController pannelController)
	{
		// The quest assignment goes into this request and is written only by Execute at the end.
		StateSaveRequest stateSaveRequest = new StateSaveRequest();
		GameController.Story.QuestMan.AssignQuest(QuestId.AA2_RecoverHarpFromHydira, stateSaveRequest, null);
		ActorManager actorMan = GameController.Story.ActorMan;
		actorMan.FindActorByObjectId(ActorId.Hydira).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.Sibold).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.SnowMonkeySakura).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.SnowMonkeySumiko).ForceLoaderCheck();
		Actor.ForceInitialize();
		stateSaveRequest.Execute();
	}
}
