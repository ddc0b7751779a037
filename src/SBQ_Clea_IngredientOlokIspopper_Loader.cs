/*
 * Places Clea at the pink-fog spawn in QuestieVillage. While the HelpWitchMonitor quest is
 * assigned and the QA3_CleaVingernagel dialog is unfinished, she is highlighted and clickable for
 * that dialog. The dialog gives a Fingernail and ticks it on the recipe checklist.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Clea_IngredientOlokIspopper_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Once the dialog is finished this turns false, and the behaviour is dropped on the
			// next setup.
			return GameController.Story.QuestMan.IsAssigned(HelpWitchMonitor.AssociatedQuest) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_CleaVingernagel);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Moving on to SBQ_Clea_MakeToetops_Loader waits until the act is above 3, for example
			// act 4.
			return GameController.Story.CurrentAct > 3;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "CleaPinkFogSpawn";
		if (this.ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_CleaVingernagel;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.Fingernail);
			defaultStoryBehaviourParameters.ActionsOnDialog.SetChecklistItems(HelpWitchMonitor.AssociatedRecipe, ActorId.Fingernail);
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Clea_MakeToetops_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
