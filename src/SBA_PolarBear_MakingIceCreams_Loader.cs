/*
 * Places the polar bear at the working spawn in the ice world and makes a click on it play the
 * ice-cream dialog. ActiveInStory stays true until that dialog has finished, and it decides
 * whether the bear starts highlighted. Readiness is the assignment of
 * AA4_ExtractAquamarinesFromIce. A quest-assigned listener forces a loader check when quest id 374
 * is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PolarBear_MakingIceCreams_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_PolarBear_AdvicesYouToGetDragon_Loader";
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
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_PolarBearMakesIceCream);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentWorkingSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_PolarBearMakesIceCream;
		// Before the dialog finishes this is true; once it has finished, the same click dialog
		// still plays, but the bear no longer starts highlighted.
		defaultStoryBehaviourParameters.HighlightOnStart = ActiveInStory;
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}

	private void Awake()
	{
		// Subscribed here and removed in OnDestroy, so the handler is not left registered after
		// this object is gone.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Other quest assignments are ignored; only id 374 triggers the check.
		if (args.quest.Id == 374)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
