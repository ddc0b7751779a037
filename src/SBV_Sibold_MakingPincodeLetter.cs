/*
 * Plays the hammer animation at Sibold's spawn point for workTime seconds, then sets the
 * done-forging flag in the actor state and saves it. Only on a successful save does it force a
 * loader check. The animator is optional; without one, the wait and save still happen.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

public class SBV_Sibold_MakingPincodeLetter : StoryBehaviour
{
	static readonly float workTime = 7;
	Animator anim;

	protected override void DoInit()
	{
		StartCoroutine(Work());
	}

	IEnumerator Work()
	{
		var spawnPoint = GameObject.Find(Actor.State.SpawnPoint);
		this.gameObject.transform.position = spawnPoint.transform.position;
		this.gameObject.transform.rotation = spawnPoint.transform.rotation;

		this.anim = GetComponent<Animator>();
		if (anim != null)
		{
			anim.SetTrigger("Hammertime");
		}

		yield return new WaitForSeconds(workTime);

		var ssr = new StateSaveRequest();

		Actor.State.SetBool(SBV_Sibold_ChooseLetter.DoneForgingProperty, true);
		ssr.Add(Actor.State, false);

		ssr.Execute(this.OnRequestExecuted);
	}

	void OnRequestExecuted(StateSaveRequest result)
	{
		if (result.SavedSuccesfull)
		{
			this.Actor.ForceLoaderCheck();
		}
	}
}
