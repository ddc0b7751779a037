/*
 * Story behaviour whose init does nothing, leaving the actor's oneliners as they are.
 */
using Lornevel.Story;

public class SB_NoOnelinersBehaviour : StoryBehaviour
{
	protected override void DoInit()
	{
	}
}
