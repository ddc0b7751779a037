/*
 * Places Selma idle at the qulliq spawn with no story behaviour. Readiness needs two things
 * together: AA4_GetMickyAndKwickyHome assigned and AA4_FindArcticSuitSpeurneus completed. Two
 * listeners cover the two events, one for assignment of quest id 370 and one for completion of
 * quest id 366. Each calls Actor.ForceInitialize rather than ForceLoaderCheck.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Selma_CatchThiefsAssigned_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Selma_WantsYouToGetRemoteAndCanoe_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Both parts must hold; for example, with the first quest assigned but the second
			// still open, this returns false.
			return QuestMan.IsAssigned(QuestId.AA4_GetMickyAndKwickyHome) && QuestMan.IsCompleted(QuestId.AA4_FindArcticSuitSpeurneus);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SelmaQulliqIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		// Both subscriptions from Awake are removed, one for one.
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == 370)
		{
			Actor.ForceInitialize();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == 366)
		{
			// This responds to completion, while the handler above responds to assignment.
			Actor.ForceInitialize();
		}
	}
}
