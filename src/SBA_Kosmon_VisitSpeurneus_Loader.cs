/*
 * Loader for Kosmon while the visit quest is open. He scrolls at his office spawn with a visit
 * dialog, highlighted until first finished. After the visit quest is completed his behaviour is
 * cleared. He is ready for the next loader once the dragon-feeding quest is assigned.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Kosmon_VisitSpeurneus_Loader : StoryBehaviourLoader
{

	public SBA_Kosmon_VisitSpeurneus_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return !QuestMan.IsCompleted (QuestId.AA1_VisitSpeurneus);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned (QuestId.AA1_FeedDragonAquarie);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "KosmonNavigatiaScrollingSpawn";
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			string clickDialog = DialogNames.AA1_KosmonVisitSpeurneus;
			param.OnClickDialog = clickDialog;
			// Evaluated each time the state is set, so the highlight returns only if the dialog
			// has never been finished.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished (clickDialog);
			param.DisableHighlightOnDialog = true;
		} else 	{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Kosmon_BringMQ_Loader).ToString ();
		}
	}
}
