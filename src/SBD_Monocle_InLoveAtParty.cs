/*
 * Sets up Monocle's party state on init: ensures an ActorOneliners component exists, gives it one
 * oneliner key, enables it, and fires the love animation trigger.
 */
using UnityEngine;
using Lornevel;
public class SBD_Monocle_InLoveAtParty : StoryBehaviour
{	
	private string inLoveAnimName = "Love";
	
	protected override bool PreLoadOneliners { get { return true; } }
	protected override void DoInit ()
	{	
		if (gameObject.GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}
		GetComponent<ActorOneliners>().oneliners = new string[]{ "oneliner_Monocle_A5_7" };
		GetComponent<ActorOneliners>().enabled = true;	
		animator.SetTrigger(inLoveAnimName);
	}
	
	// Manual removing the backpack icon above Monocle
	private void Update ()
	{
		// Runs every frame, so a BackpackItemTarget added after init is also removed.
		if(GetComponent<BackpackItemTarget>() != null)
		{
			Destroy(GetComponent<BackpackItemTarget>());
		}
	}
}
