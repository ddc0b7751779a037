/*
 * No setup; a click in range runs the base handling, then the player speaks a stonefish oneliner.
 */
using Lornevel.Story;

public class SBA_Stonefish_StillInTheWay : StoryBehaviour
{
	protected override void DoInit()
	{
	}

	protected override void OnClickInRange()
	{
		base.OnClickInRange();
		PlayerOneliners.SpeakOneliner("Stonefish", 2, 1f, true);
	}
}
