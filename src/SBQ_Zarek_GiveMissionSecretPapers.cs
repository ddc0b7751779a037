/*
 * Seats Zarek: after the default init it fires SittingChair on any Animator, then copies position
 * and rotation from the scene object named by his spawn point.
 */
using UnityEngine;

public class SBQ_Zarek_GiveMissionSecretPapers : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();
		if (base.GetComponent<Animator>() != null)
		{
			base.GetComponent<Animator>().SetTrigger("SittingChair");
		}
		Debug.Log(string.Format("Spawnpoint Zarek: {0}", this.Actor.State.SpawnPoint));
		Transform spawn = GameObject.Find(this.Actor.State.SpawnPoint).transform;
		base.gameObject.transform.position = spawn.position;
		base.gameObject.transform.rotation = spawn.rotation;
	}
}
