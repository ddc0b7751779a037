/*
 * At the qulliq spawn, it accepts fireblubber, plays a feedback dialog and completes the
 * fireblubber condition, then advances to the AddCottonGrass loader. A loader check is forced on
 * item use and on every update to the light-qulliq quest.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_LitQulliq_AddFireBlubber_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LitQulliq_AddCottonGrass_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.FireBlubber);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LitQulliqSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.FireBlubber;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.FireBlubber);
		parameters.OnItemDialog = DialogNames.AA4_SpeurneusFeedbackFireBlubber;
		parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA4_LightQulliq, QuestConditions.AA4_LightQuliq.FireBlubber);

		parameters.ForceLoaderOnItem = true;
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
		// Reacts to any update of the light-qulliq quest, so the fireblubber condition also
		// advances this loader when it is completed by something other than this item use.
		if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
			Actor.ForceLoaderCheck();
	}
}
