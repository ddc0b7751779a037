/*
 * Switches off the actor's one-liners when the behaviour initialises.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusNotThere : StoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<ActorOneliners>().enabled = false;
	}
}
