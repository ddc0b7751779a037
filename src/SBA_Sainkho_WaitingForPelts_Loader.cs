/*
 * Places Sainkho idle at the ice bank and, while AA4_CatchThiefs is unassigned, runs a two-step
 * exchange for the pelts. First Sainkho is highlighted and the click dialog forces a loader run.
 * Once that dialog has been seen, using the pelts on Sainkho plays the use dialog, removes them,
 * assigns AA4_CatchThiefs and forces the loader. ActiveInStory is exactly the negation of
 * IsReadyForNextBehaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Sainkho_WaitingForPelts_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Sainkho_WaitingForPie_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SainkhoIcebankIdle2Spawn";
		// When the quest is already assigned, no parameters are applied and the behaviour is left
		// as it was.
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_SainkhoOnClickPelts;
			// This splits the two steps: the item exchange is offered only after the click dialog
			// has finished at least once.
			if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SainkhoOnClickPelts))
			{
				defaultStoryBehaviourParameters.OnItemDialog = DialogNames.AA4_SainkhoUseIconPelts;
				defaultStoryBehaviourParameters.UseIconItem = ActorId.Pelts;
				defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Pelts);
				defaultStoryBehaviourParameters.ActionsOnItem.AddQuestToAssign(QuestId.AA4_CatchThiefs);
				// Assigning the quest makes IsReadyForNextBehaviour true, and the forced loader
				// run can then pick that up.
				defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
			}
			else
			{
				defaultStoryBehaviourParameters.HighlightOnStart = true;
				defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			}
		}
	}
}
