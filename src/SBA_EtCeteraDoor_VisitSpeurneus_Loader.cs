/*
 * Loader for the corridor door while the visit quest is open. While the visit quest is not
 * completed, clicking the highlighted door plays the quest-giving dialog. After that dialog the
 * actions complete the FoundSpeurneus condition, assign the alternative fuel quest, give the
 * blueprint item and force a loader check. Once the visit quest is completed the behaviour is
 * cleared.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_EtCeteraDoor_VisitSpeurneus_Loader : StoryBehaviourLoader
{

	public SBA_EtCeteraDoor_VisitSpeurneus_Loader ()
	{
	}

	protected override bool ActiveInStory {
		get {
			return !GameController.Story.QuestMan.IsCompleted (QuestId.AA1_VisitSpeurneus);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// Ready when the airtight suit quest is assigned. SetNextStoryState then saves the
			// airtight suit loader as the actor's loader.
			return GameController.Story.QuestMan.IsAssigned (QuestId.AA1_FindAirtightSuit);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.HighlightOnStart = true;
			param.OnClickDialog = DialogNames.AA1_SpeurneusGivesQuestAltFuel;
			param.ActionsOnDialog.SetConditionsToComplete (QuestId.AA1_VisitSpeurneus, QuestConditions.AA1_VisitSpeurneus.FoundSpeurneus);
			param.ActionsOnDialog.AddQuestToAssign (QuestId.AA1_FindAltFuel);
			param.ActionsOnDialog.AddItemToGive (ActorId.BluePrintTimeRunner);
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		} else {
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = typeof(SBA_EtCeteraDoor_AirtightSuit_Loader).ToString ();
		StateSaveRequest.SaveState (Actor.State);
	}
}
