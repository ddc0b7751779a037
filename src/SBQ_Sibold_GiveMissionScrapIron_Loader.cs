/*
 * Sibold gives the scrap-iron mission in the village once the power food quest is assigned, until
 * the scrap-iron quest itself is assigned. A highlighted default behaviour's click dialog assigns
 * that quest and uses ForceLoader. That assignment is the readiness condition, and the next loader
 * is the scrap-iron use-icon one.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Sibold_GiveMissionScrapIron_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Example: power food assigned and scrap iron not gives active. Once the dialog assigns scrap
	/// iron, active turns false and ready turns true together.
	/// </summary>
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_MakePowerFood) && !GameController.Story.QuestMan.IsAssigned(QuestId.QA2_FindScrapIron); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_FindScrapIron); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.QA2_SiboldGeeftMissieIjzer;
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_FindScrapIron);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sibold_UseIconScrapIron_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
