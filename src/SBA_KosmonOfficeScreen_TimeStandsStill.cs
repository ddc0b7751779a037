/*
 * Office screen that, once the underwater gear quest is assigned, stays highlighted until first
 * clicked. It speaks a player one-liner on each click. The clicked flag lives in the actor state,
 * so the highlight stays off across reloads.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_KosmonOfficeScreen_TimeStandsStill : StoryBehaviour
{
	bool _isActive;

	public SBA_KosmonOfficeScreen_TimeStandsStill ()
	{
	}

	bool Clicked {
		get {
			return Actor.State.GetBool ("Clicked");
		}
		// Each assignment saves the actor state immediately, which is why OnClickInRange writes it
		// only when it is still false.
		set {
			Actor.State.SetBool ("Clicked", value);
			StateSaveRequest ssr = new StateSaveRequest (Actor.State, false);
			ssr.Execute ();
		}
	}

	override protected void DoInit ()
	{
		// Read once on init, so a quest assigned later takes effect only after the next DoInit.
		_isActive = GameController.Story.QuestMan.IsAssigned (QuestId.AA1_FindUnderwaterGear);
		if (_isActive) {
			Actor.Highlighted = ! Clicked;
		}
	}

	override protected void OnClickInRange ()
	{
		if (_isActive) {
			if (! Clicked) {
				Clicked = true;
			}
			Actor.Highlighted = false;
			PlayerOneliners.SpeakOneliner ("ScreenKosmon", 3, 1f, true);
		}
	}
}
