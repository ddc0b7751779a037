/*
 * Only switches on the actor's oneliners component when initialized.
 */
using Lornevel.Story;

public class SBA_Speurneus_Intro : StoryBehaviour
{
	protected override void DoInit()
	{
		actorOneliners.enabled = true;
	}
}
