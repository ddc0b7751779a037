/*
 * Keeps the qulliq out of every scene until the light-qulliq quest's qulliq condition is complete,
 * then hands over to the AddFireBlubber loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_LitQulliq_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LitQulliq_AddFireBlubber_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.Qulliq);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	void OnQuestUpdated(QuestMessageArgs args)
	{
		// Any update to the light-qulliq quest forces a check; this is how completing its qulliq
		// condition gets noticed.
		if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
			Actor.ForceLoaderCheck();
	}
}
