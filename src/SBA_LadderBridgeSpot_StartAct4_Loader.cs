/*
 * Shows the ladder spot in the ice world with no behaviour until the construct-bridge quest is
 * assigned, then hands over to the PlaceLadders loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_LadderBridgeSpot_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LadderBridgeSpot_PlaceLadders_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_ConstructBridge);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LadderBridgeSpotSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		// Checks the bridge quest's state instead of the quest in the message. Once that quest is
		// assigned, any later quest assignment also forces a check.
		if (QuestMan.IsAssigned(QuestId.AA4_ConstructBridge))
			Actor.ForceLoaderCheck();
	}
}
