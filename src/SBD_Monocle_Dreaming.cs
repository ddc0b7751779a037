/*
 * On init, ensures an ActorOneliners component exists and assigns oneliner keys with suffixes 0 to
 * 3.
 */
using System.Linq;
using UnityEngine;

public class SBD_Monocle_Dreaming : StoryBehaviour
{
	protected override void DoInit()
	{
		if (GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}

		GetComponent<ActorOneliners>().oneliners = Enumerable.Range(0, 4).Select(i => "oneliner_Monocle_A5_" + i).ToArray();
	}
}
