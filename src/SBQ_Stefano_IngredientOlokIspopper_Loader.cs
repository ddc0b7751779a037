/// <summary>
/// Controls Stefano's shoe polish stage. While the witch helper quest is assigned and
/// QA3_StefanoSchoensmeersel is unfinished, clicking him plays that dialog, gives ShoePolish and
/// marks it on the associated recipe checklist. Otherwise his behaviour and dialog are cleared. He
/// advances to SBQ_Stefano_DancingInDiningRoom_Loader once QA1_FixRacket is completed.
/// </summary>
public class SBQ_Stefano_IngredientOlokIspopper_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Finishing the dialog makes this false, so the giveaway happens at most once per save
			// state.
			return GameController.Story.QuestMan.IsAssigned(HelpWitchMonitor.AssociatedQuest) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_StefanoSchoensmeersel);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		// The spawn point follows QA1_ResolvePinkFog: StefanoSpawn while it is incomplete and
		// StefanoIdleSpawn after, in both branches below.
		this.Actor.State.SpawnPoint = ((!GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) ? "StefanoSpawn" : "StefanoIdleSpawn");
		if (!this.ActiveInStory)
		{
			// Oneliner group 1 is set only when inactive with the pink fog resolved; otherwise the
			// stored group is left unchanged.
			if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog))
			{
				this.Actor.State.OnelinerGroup = 1;
			}
			this.Actor.State.CurrentBehaviour = string.Empty;
			this.Actor.State.CurrentDialog = string.Empty;
		}
		else
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_StefanoSchoensmeersel;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddItemToGive(Lornevel.Story.ActorId.ShoePolish);
			// The same ShoePolish id is both given and ticked on the recipe, within one dialog
			// action.
			defaultStoryBehaviourParameters.ActionsOnDialog.SetChecklistItems(HelpWitchMonitor.AssociatedRecipe, Lornevel.Story.ActorId.ShoePolish);
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Stefano_DancingInDiningRoom_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
