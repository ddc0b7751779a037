/*
 * On init, ensures an ActorOneliners component exists, assigns one oneliner key and fires the
 * Macarena dance trigger.
 */
using UnityEngine;

public class SBD_Monocle_Dancing : StoryBehaviour
{
	string dancingMacarenaAnimName = "DancingMacarena";

	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	protected override void DoInit()
	{
		// Uses Unity's object-to-bool conversion, so the check is true when the component is
		// missing.
		if (GetComponent<ActorOneliners>() == false)
		{
			gameObject.AddComponent<ActorOneliners>();
		}

		GetComponent<ActorOneliners>().oneliners = new[] { "Oneliner_Monocle_A5_06" };
		GetComponent<Animator>().SetTrigger(dancingMacarenaAnimName);
	}
}
