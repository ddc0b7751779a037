/*
 * Loader for Flip in the lab at FlipLabIdleSpawn, where the sea lion quest is given. It becomes
 * ready once that quest is completed and names the sea-lion-found loader as the next loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Flip_GivesQuestReturnSeaLion_Loader : StoryBehaviourLoader
{

	public SBA_Flip_GivesQuestReturnSeaLion_Loader ()
	{
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted (QuestId.AA1_ReturnSeaLion);
		}
	}

	override protected bool ActiveInStory {
		get {
			return !QuestMan.IsAssigned (QuestId.AA1_ReturnSeaLion);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "FlipLabIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

		// The click dialog is set in both cases. Only while the quest is unassigned is the actor
		// highlighted, assigns the quest after the dialog, and forces a loader check, so later
		// clicks only replay the dialog.
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
		param.OnClickDialog = DialogNames.AA1_FlipFlopGiveQuestReturnSeaLion;
		if (ActiveInStory) {
			param.HighlightOnStart = true;
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			param.ActionsOnDialog.AddQuestToAssign (QuestId.AA1_ReturnSeaLion);
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Flip_SeaLionFound_Loader).ToString ();
		}
	}
}
