using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The hippo gives the stage and then waits for the water-bag quest to be assigned.
/// </summary>
public class SBP_CircusHippo_WantsToGiveYouAStage_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_CircusHippo_WaitingForWater_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags); }
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_HippoGivesStage); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "CircusHippoSpawn";

		// Until the stage dialog finishes, the custom behaviour stays set so its after-dialog
		// action can hand over the stage.
		if (ActiveInStory)
		{
			var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			sbp.OnClickDialog = DialogNames.PA4_HippoGivesStage;
			sbp.HighlightOnStart = true;
			sbp.DisableHighlightOnDialog = true;
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// The behaviour is set after the parameters are applied, so this behaviour name is the
			// one left in CurrentBehaviour.
			Actor.State.CurrentBehaviour = "SBP_CircusHippo_WantsToGiveYouAStage";
		}
		else
		{
			// After the stage is given, the hippo idles until the water-bag quest is assigned.
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	/// <summary>
	/// ▪ Quest start trigger: SBP_CircusHippo_WantsToGiveYouAStage_Loader subscribes to messages and waits for the message with 
	/// the id, 423, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
	/// SBP_CircusHippo_WaitingForWater_Loader.
	/// ▪ Quest end trigger: In SBP_CircusHippo_WantsToGiveYouAStage_Loader, the quest end trigger is handled inside
	/// SBP_CircusHippo_WantsToGiveYouAStage object, which is referenced as the current behaviour in the 
	/// SetActiveStoryState() method. It progresses when the player interacts with the actor.
	/// </summary>
	private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

	private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

	/// <summary>
	/// Only the PA4_DistributeWaterBags assignment re-checks this loader.
	/// </summary>
	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
