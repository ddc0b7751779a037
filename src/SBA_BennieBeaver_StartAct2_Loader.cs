/*
 * Keeps the beaver idle at the waterfall with no behaviour until AA2_RainbowCocktailToBeaver is
 * assigned, then hands over to the cocktail-waiting loader. A QuestAssigned listener, paired in
 * Awake and OnDestroy, forces a loader check when that quest is assigned, so the switch does not
 * wait for another evaluation.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_BennieBeaver_StartAct2_Loader : StoryBehaviourLoader {
	protected override string NextStoryStateLoader { get { return "SBA_BennieBeaver_IsWaitingForHisCocktail_Loader"; } }
	public override bool IsReadyForNextBehaviour {
		get { 
			return QuestMan.IsAssigned(QuestId.AA2_RainbowCocktailToBeaver);
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "BeaverWaterfallIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.CurrentBehaviour = string.Empty;
	}
	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}
	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}
	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// The quest id is compared as an int because the message carries the numeric id.
		if (args.quest.Id == (int)QuestId.AA2_RainbowCocktailToBeaver) {
			Actor.ForceLoaderCheck();
		}
	}
}
