/*
 * Loader for Kosmon while the player is asked to bring something to the dragon. He scrolls at his
 * office spawn and has a click dialog until the dragon-feeding quest is completed, after which his
 * behaviour is cleared. The stage names the act-two loader as next and is ready once the current
 * act is above 1.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Kosmon_BringMQ_Loader : StoryBehaviourLoader
{

	public SBA_Kosmon_BringMQ_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return !QuestMan.IsCompleted (QuestId.AA1_FeedDragonAquarie);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Kosmon_StartAct2_Loader).ToString ();
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "KosmonNavigatiaScrollingSpawn";
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			string clickDialog = DialogNames.AA1_KosmonBringMQ;
			param.OnClickDialog = clickDialog;
			// Highlighted only until the dialog has been finished once, and
			// DisableHighlightOnDialog turns it off as the dialog plays.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished (clickDialog);
			param.DisableHighlightOnDialog = true;
		} else 	{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
