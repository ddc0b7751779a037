/*
 * Highlights the painting until it is first clicked. A click in range speaks one oneliner, removes
 * the highlight and saves the clicked flag, so DoInit leaves the highlight off afterwards.
 */
using Lornevel.Story;

public class SBP_PaintingMorten_OnelinerOriginalFire : StoryBehaviour
{
	private static readonly string ClickedState = "clicked";

	protected override void DoInit()
	{
		Actor.Highlighted = !Actor.State.GetBool(ClickedState);
	}

	protected override void OnClickInRange()
	{
		PlayerOneliners.SpeakOneliner("MortenOriginalFire_0", 1.0f);
		Actor.Highlighted = false;
		var stateRequest = new StateSaveRequest();
		Actor.State.SetBool(ClickedState, true);
		stateRequest.Add(Actor.State);
		stateRequest.Execute();
	}
}
