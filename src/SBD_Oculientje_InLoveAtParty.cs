/*
 * On init, sets up and enables one oneliner key, then starts a coroutine that keeps re-firing the
 * Talk trigger.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
public class SBD_Oculientje_InLoveAtParty : StoryBehaviour
{	
	private string talkingAnimName = "Talk";
	
	protected override bool PreLoadOneliners { get { return true; } }
	protected override void DoInit ()
	{	
		if (gameObject.GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}
		GetComponent<ActorOneliners>().oneliners = new string[]{ "oneliner_Oculientje_A5_4" };
		GetComponent<ActorOneliners>().enabled = true;
		StartCoroutine(StartDancing());
		GetComponent<Animator>().SetTrigger(talkingAnimName);
	}
	
	IEnumerator StartDancing ()
	{ 
		while (true)
		{
			GetComponent<Animator>().SetTrigger(talkingAnimName); 
			// Waits the length of the state playing on layer 0 before re-firing, so the trigger
			// repeats about once per clip; the loop runs until the object is deactivated or this
			// component is destroyed.
			yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
		}
	}
}
