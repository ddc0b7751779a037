/*
 * On each physics step while the NPC is idle, picks a point RandomRadius ahead, turned by a random
 * whole angle around forward, and walks there.
 */
using UnityEngine;

[RequireComponent(typeof (NPCController))]
public class WalkRandom : MonoBehaviour
{
	private NPCController agent;
	private Vector3 newposition = new Vector3(100f, 100f, 100f);
	public int DegreesOfFreedom = 50;
	public int RandomRadius = 3;

	void Start()
	{
		agent = gameObject.GetComponent<NPCController>();
	}

	void FixedUpdate()
	{
		if (agent.IsIdle)
		{
			// The int overload of Random.Range excludes its maximum, so with 50 the angle runs
			// from -25 to 24 degrees.
			Vector3 val = (Quaternion.AngleAxis(Random.Range(-DegreesOfFreedom / 2, DegreesOfFreedom / 2), Vector3.up) * transform.forward);
			newposition = transform.position + val * RandomRadius;
			agent.WalkTo(newposition);
		}
	}	
}
