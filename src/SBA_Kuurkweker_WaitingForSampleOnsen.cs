/*
 * When the Onsen sample is used, starts the paper printing and records the sample flag in actor
 * state within the same save request. A loader check is forced only when printing calls back.
 */
using System;
using Lornevel.Story;

public class SBA_Kuurkweker_WaitingForSampleOnsen : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.GetComponent<KuurKwekerBehaviour>().PrintPaper(new Action(this.PrintingDone));
		this.Actor.State.SetBool(SBA_Kuurkweker_WaitingForSampleOnsen_Loader.ReceivedSampleProp, true);
		// Adds the updated state to the pick's request so the flag is saved with the item removal.
		ssr.Add(this.Actor.State, false);
	}

	private void PrintingDone()
	{
		this.Actor.ForceLoaderCheck();
	}
}
