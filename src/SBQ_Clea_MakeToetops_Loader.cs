/// <summary>
/// Controls Clea's stage before the flower quest. It places her in QuestieVillage at
/// CleaPinkFogSpawn. Once the Goldfever book actor's state has "bookread" set, it configures a
/// click dialog that assigns QA4_CollectFlowersClea. When that quest counts as assigned,
/// SetNextStoryState hands the actor to SBQ_Clea_WaitingForFlowers_Loader by name and saves the
/// state.
/// </summary>
public class SBQ_Clea_MakeToetops_Loader : StoryBehaviourLoader
{
	private static readonly string MyDialog = DialogNames.QA4_CleaGeeftMissieBloemen;

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.BookGoldfever).State.GetBool("bookread");
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA4_CollectFlowersClea);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "CleaPinkFogSpawn";
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			// Clea is highlighted only until this dialog has been finished once, so a reload after
			// finishing it shows her unhighlighted.
			defaultStoryBehaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(SBQ_Clea_MakeToetops_Loader.MyDialog);
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.OnClickDialog = SBQ_Clea_MakeToetops_Loader.MyDialog;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_CollectFlowersClea);
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Clea_WaitingForFlowers_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
