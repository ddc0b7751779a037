/*
 * On init, makes sure an ActorOneliners component exists and gives it one oneliner key. It then
 * halves the Animator speed and fires the single "Dancing" trigger.
 */
using UnityEngine;

public class SBD_Kosmon_Dancing : StoryBehaviour
{
	readonly string[] dancingAnimNames = new string[1] { "Dancing" };

	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	protected override void DoInit()
	{
		if (GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}

		GetComponent<ActorOneliners>().oneliners = new[] { "oneliner_Kosmon_A5_0" };
		GetComponent<Animator>().speed = 0.5f;
		StartDancingAnim();
	}

	private void StartDancingAnim()
	{
		GetComponent<Animator>().SetTrigger(dancingAnimNames.GetValue(0).ToString());
	}
}
