/*
 * Loader for the cook while the underwater gear quest is active. During that quest he waits at the
 * talk spawn with a click dialog. Otherwise he cooks with no behaviour. He is ready once the
 * dragon-feeding quest is assigned, and then the feed-dragon loader is saved as his loader.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_HapHamster_FindUnderwaterGear_Loader : StoryBehaviourLoader 
{

	public SBA_HapHamster_FindUnderwaterGear_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsActive (QuestId.AA1_FindUnderwaterGear);
		}
	}

	public override bool IsReadyForNextBehaviour { 
		get {
			return GameController.Story.QuestMan.IsAssigned (QuestId.AA1_FeedDragonAquarie);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		if (ActiveInStory) {
			Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.OnClickDialog = DialogNames.AA1_HapHamsterUnderwaterGear;
			// The highlight shows only until this dialog has been finished once, and
			// DisableHighlightOnDialog turns it off as the dialog plays.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished (param.OnClickDialog);
			param.DisableHighlightOnDialog = true;
		} else {
			Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = typeof(SBA_HapHamster_FeedDragon_Loader).ToString ();
		StateSaveRequest.SaveState (Actor.State);
	}
}
