/*
 * Shows the actor at the ice-world chocolate spawn running the shared NoMoreChocolateSpots
 * behaviour. It moves on to the NeedsASweater loader once the stop-melting-ice quest is assigned.
 * Quest-assigned messages prompt a loader check.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_Kwicky_NoMoreChocolate_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Kwicky_NeedsASweater_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_StopMeltingIce);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "KwickyIceWallChocolateSpawn";
		Actor.State.CurrentBehaviour = GlobalNames.SBA_MickyAndKwicky_NoMoreChocolateSpots;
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
		// The catch-thieves quest also forces a check, but readiness itself depends only on the
		// stop-melting-ice quest.
		if (args.quest.Id == (int)QuestId.AA4_StopMeltingIce || args.quest.Id == (int)QuestId.AA4_CatchThiefs)
			Actor.ForceLoaderCheck();
	}
}
