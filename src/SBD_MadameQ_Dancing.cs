/*
 * On init, enables oneliners with one key and halves the Animator speed. It then starts an endless
 * coroutine that alternates the two dance triggers.
 */
using System.Collections;
using UnityEngine;

public class SBD_MadameQ_Dancing : StoryBehaviour
{
	string[] dancingAnimNames = new[] { "DoingHipHop", "DancingCabbagePatch" };

	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	protected override void DoInit()
	{
		actorOneliners.enabled = true;
		actorOneliners.oneliners = new[] { "oneliner_MadameQ_A5_0" };
		GetComponent<Animator>().speed = 0.5f;

		StartCoroutine(StartDancing());
	}

	IEnumerator StartDancing()
	{
		var index = 0;
		while (true)
		{
			GetComponent<Animator>().SetTrigger(dancingAnimNames.GetValue(index).ToString());
			// Waits the length of the current state on layer 0, read in the same frame that the
			// trigger is set.
			yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
			index++;

			// With two names, the index runs 0, 1, 0, 1 and so on.
			if (index >= dancingAnimNames.Length)
			{
				index = 0;
			}
		}
	}
}
