/*
 * Puts the droedel frog at its QuestieEdge spawn. While QA3_MakeDroedelbath is assigned and the
 * QA3_KikkersDroedeltjes dialog is unfinished, the frog is highlighted and clickable for that
 * dialog, which gives Droedeltje items.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_DroedelFrog_GiveDroedels_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_MakeDroedelbath) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_KikkersDroedeltjes);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// This is never ready, so this loader stays the frog's last one and SetNextStoryState
			// has nothing to do.
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "DroedelFrogSpawn";
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_KikkersDroedeltjes;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// AddItemToGive is called once per item, so the dialog gives 10 Droedeltjes.
			for (int i = 0; i < SBQ_DroedelFrog_GiveDroedels_Loader.amountOfDroedeltjes; i++)
			{
				defaultStoryBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.Droedeltje);
			}
		}
	}

	public override void SetNextStoryState()
	{
	}

	/// <summary>
	/// This matches the 10 Droedeltjes that SBQ_Droedelbath_UseIconDroedels_Loader removes.
	/// </summary>
	private static readonly int amountOfDroedeltjes = 10;
}
