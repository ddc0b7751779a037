/*
 * Keeps Max highlighted at MaxSpawn, offering the PA4_MaxMauritzIntro dialog, until that dialog
 * has finished. He then waits with no behaviour until PA4_MakeFireHoopAndStage is completed, and
 * SBP_Max_WantsYouToBringWater_Loader follows.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Max_WantsToIntroduceHimself_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Max_WantsYouToBringWater_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Both parts are needed: with the intro finished but the quest still open this is
			// false, so Max stays here with an empty behaviour until OnQuestCompleted triggers a
			// new check.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MaxMauritzIntro) && QuestMan.IsCompleted(QuestId.PA4_MakeFireHoopAndStage);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MaxMauritzIntro);
		}
	}


	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MaxSpawn";

		if(ActiveInStory)
		{
			var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			behaviourParameters.OnClickDialog = DialogNames.PA4_MaxMauritzIntro;
			behaviourParameters.HighlightOnStart = true;
			behaviourParameters.DisableHighlightOnDialog = true;
			behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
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
		// Only this quest, the second part of the readiness check, calls ForceLoaderCheck; other
		// completions are ignored.
		if(args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
