/*
 * Keeps the actor at the lab desk with the WarnNajade dialog and its behaviour, highlighted only
 * until that dialog is finished. From Awake until OnDestroy it listens for completed quests. It
 * forces a loader check when triggerQuest completes, which is also what IsReadyForNextBehaviour
 * tests before handing over to the NajadeAndHydiraTalking loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_WantsYouToWarnNajade_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Shared by the readiness check and the completion listener. The listener compares its int
	/// value with the message's quest Id.
	/// </summary>
	private QuestId triggerQuest = QuestId.AA2_WarnNajade;

	protected override string NextStoryStateLoader { get; } = "SBA_VeiliGeit_NajadeAndHydiraTalking_Loader";

	protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_VeiliGeitGivesQuestWarnNajade);

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(triggerQuest);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_VeiliGeitGivesQuestWarnNajade;
		// Once the dialog is finished, the actor stays clickable but unhighlighted.
		defaultStoryBehaviourParameters.HighlightOnStart = ActiveInStory;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		Actor.State.CurrentBehaviour = typeof(SBA_VeiliGeit_WantsYouToWarnNajade).Name;
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)triggerQuest)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
