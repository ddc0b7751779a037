/*
 * Gives Schubert's pink mission once the lost-animals quest is complete and the help-Schubert
 * quest is not yet assigned. He stands at the sad spawn with a highlighted default behaviour whose
 * click dialog assigns that quest and uses ForceLoader. Readiness is that assignment, which also
 * turns ActiveInStory false. The next loader stored is the pink use-icon one.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Schubert_GiveMissionPink_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindLostAnimals) && !GameController.Story.QuestMan.IsAssigned(QuestId.QA2_HelpSchubert); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_HelpSchubert); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "SchubertSadSpawn";
		if (!ActiveInStory)
		{
			// Names the inactive behaviour instead of clearing it; that behaviour hides Schubert's
			// renderers and colliders until the lost-animals quest completes.
			Actor.State.CurrentBehaviour = "SBQ_Schubert_Inactive";
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.QA2_SchubertGeeftMissieRoos;
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_HelpSchubert);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Schubert_UseIconPink_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
