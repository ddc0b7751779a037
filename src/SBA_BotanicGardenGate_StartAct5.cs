/*
 * Animates the botanic garden gate open after an item is used on it; other clicks in range say it
 * is locked.
 */
using Lornevel.Story;

public class SBA_BotanicGardenGate_StartAct5 : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions(ssr, ipp);
		GetComponent<BotanicGardenDoorBehaviour>().OpenDoorAnimated();
	    // The gate loader reads this flag as readiness, and adding the state to ssr saves it.
	    this.Actor.State.SetBool("isopenedwithkey", true);
	    ssr.Add(this.Actor.State, false);
	}
	
	protected override void OnClickInRange()
	{
		PlayerOneliners.SpeakOneliner("BotanicGardenLocked", 3, 1f, true);
	}
}
