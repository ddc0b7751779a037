/*
 * Spawns pooled distraction objects at random intervals that shrink over time, starting each one
 * on one of four motions between the anchor transforms. StartSpawnMechanism resets the interval
 * range and runs two coroutines that share minInterval and maxInterval. One narrows the range
 * toward the end values over timeUntilEndInterval seconds, and the other waits a random time
 * within the current range and then spawns. Reset stops both by stopping every coroutine on this
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class BouncyBallDistractionSpawner : MonoBehaviour
{
	public GameObject distraction;

	public Transform LeftStartPos;
	public Transform RightStartPos;
	public Transform BottomStartPos;
	public Transform TopStartPos;

	public float startMaxSpawnInterval = 15;
	public float startMinSpawnInterval = 10;

	public float endMaxSpawnInterval = 1;
	public float endMinSpawnInterval = 0.5f;

	public float timeUntilEndInterval = 180;

	/// <summary>
	/// Current random wait range used by SpawnOverTime; written by StartSpawnMechanism and
	/// DecreaseIntervalOvertime.
	/// </summary>
	private float minInterval;
	private float maxInterval;

	public LayerSpawn[] layerSpawns;

	void Awake()
	{
		ObjectPoolExtensions.CreatePool(distraction, 1);
	}

	public void Reset()
	{
		StopAllCoroutines();
	}

	public void StartSpawnMechanism()
	{
		minInterval = startMinSpawnInterval;
		maxInterval = startMaxSpawnInterval;

		StartCoroutine(DecreaseIntervalOvertime());
		StartCoroutine(SpawnOverTime());
	}

	IEnumerator DecreaseIntervalOvertime()
	{
		float time = 0;

		while (time < timeUntilEndInterval)
		{
			time += Time.deltaTime;

			// With the defaults, at 90 of 180 seconds t is 0.5, so the range becomes 5.25 to 8
			// seconds.
			float t = time / timeUntilEndInterval;
			minInterval = Mathf.Lerp(startMinSpawnInterval, endMinSpawnInterval, t);
			maxInterval = Mathf.Lerp(startMaxSpawnInterval, endMaxSpawnInterval, t);

			yield return null;
		}

		// Also applies the end values when timeUntilEndInterval is zero or less and the loop never
		// runs.
		minInterval = endMinSpawnInterval;
		maxInterval = endMaxSpawnInterval;
	}

	IEnumerator SpawnOverTime()
	{
		while (true)
		{
			// Attempting to spawn a new ball
			float timeUntilSpawn = Random.Range(minInterval, maxInterval);
			// The range is read once per wait, so a shrinking interval only shortens the next
			// wait, not the current one.
			yield return new WaitForSeconds(timeUntilSpawn);
			SpawnDistraction();
		}
	}

	void SpawnDistraction()
	{
		GameObject newDistraction = ObjectPoolExtensions.Spawn(distraction);

		BouncyBallDistraction anim = newDistraction.GetComponent<BouncyBallDistraction>();

		// The integer Random.Range excludes its upper bound, so cases 0 to 3 are picked with equal
		// chance.
		int animation = Random.Range(0, 4);

		switch (animation)
		{
			case 0:
				if (Random.Range(0,2) == 0)
				{
					anim.StartMovingInWave(LeftStartPos.position, 1);
				}
				else
				{
					anim.StartMovingInWave(RightStartPos.position, -1);
				}
				break;
			case 1:
				if (Random.Range(0, 2) == 0)
				{
					anim.StartSideWaysFlyingOff(LeftStartPos.position, RightStartPos.position);
				}
				else
				{
					anim.StartSideWaysFlyingOff(RightStartPos.position, LeftStartPos.position);
				}
				break;
			case 2:
				if (Random.Range(0, 2) == 0)
				{
					anim.StartVerticalFlyingOff(BottomStartPos.position, TopStartPos.position);
				}
				else
				{
					anim.StartVerticalFlyingOff(TopStartPos.position, BottomStartPos.position);
				}
				break;
			case 3:
				anim.StartFlyingInArc(BottomStartPos.transform.position);
				break;
		}
		
		newDistraction.transform.parent = this.transform;

		// With an empty array the ball's sorting order and scale are left unchanged.
		if(layerSpawns.Length > 0)
		{
			LayerSpawn layer = layerSpawns[Random.Range(0, layerSpawns.Length)];
			anim.SetLayer(layer.orderInlayer);
			anim.Scale(layer.scaleMultiplier);
		}
	}
	
	[System.Serializable]
	public struct LayerSpawn
	{
		public int orderInlayer;
		public float scaleMultiplier;
	}
}
