/*
 * Loader for the corridor door while the airtight suit is being handed over, at EtCeteraDoorSpawn.
 * While the suit quest is not completed it sets default parameters: highlight on start, a click
 * dialog, and a use-item dialog for the suit that completes the GotSuit condition and removes the
 * suit from the player. After completion the behaviour is cleared. The stage names the act-two
 * loader as next and is ready once the current act is above 1.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_EtCeteraDoor_AirtightSuit_Loader : StoryBehaviourLoader
{

	public SBA_EtCeteraDoor_AirtightSuit_Loader ()
	{
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_EtCeteraDoor_StartAct2_Loader).ToString ();
		}
	}

	override protected bool ActiveInStory {
		get {
			return !GameController.Story.QuestMan.IsCompleted (QuestId.AA1_FindAirtightSuit);
		}
	}

	override public bool IsReadyForNextBehaviour { 
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.HighlightOnStart = true;
			param.OnClickDialog = DialogNames.AA1_SpeurneusOnClickAirtightSuit;
			param.UseIconItem = ActorId.AirtightSuit;
			param.OnItemDialog = DialogNames.AA1_SpeurneusUseIconAirtightSuit;
			param.ActionsOnItem.SetConditionsToComplete (QuestId.AA1_FindAirtightSuit, QuestConditions.AA1_FindAirtightSuit.GotSuit);
			param.ActionsOnItem.AddItemToRemove (ActorId.AirtightSuit);
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		} else {
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
