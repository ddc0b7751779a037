/*
 * On init, ensures an ActorOneliners component exists, assigns one oneliner key and fires the
 * DancingMacarena trigger; the oneliners are not enabled here.
 */
using UnityEngine;
public class SBD_Oculientje_Dancing : StoryBehaviour
{	
	private string dancingMacarenaAnimName = "DancingMacarena";
	
	protected override bool PreLoadOneliners { get { return true; } }
	protected override void DoInit ()
	{	
		if (gameObject.GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}
		GetComponent<ActorOneliners>().oneliners = new string[]{ "Oneliner_Oculientje_A5_05" };
		GetComponent<Animator>().SetTrigger(dancingMacarenaAnimName);
	}
}
