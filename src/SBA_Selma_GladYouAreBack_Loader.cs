/*
 * Places Selma idle at the ice bank and, until the glad-you're-back dialog has finished,
 * highlights her and makes a click play that dialog with ForceLoader evaluation. After the dialog
 * she has no story behaviour. Readiness is the assignment of AA4_ExtractAquamarinesFromIce, and a
 * listener forces a loader check when quest id 374 is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Selma_GladYouAreBack_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Selma_AssignedExtractAquamarinesFromIce_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// True until the dialog finishes; after that it is false on every later run.
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SelmaGladYoureBack);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SelmaIcebankIdleSpawn";
		// Parameters are applied only while the dialog is pending, so a repeat visit does not set
		// up a click dialog again.
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_SelmaGladYoureBack;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			// Clearing the behaviour here leaves no click dialog or highlight once the greeting
			// has been seen.
			Actor.State.CurrentBehaviour = string.Empty;
		}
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
		// Other quest assignments are ignored.
		if (args.quest.Id == 374)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
