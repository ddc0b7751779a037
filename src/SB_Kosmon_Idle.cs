/*
 * Idle loop for Kosmon: a coroutine polled once per frame alternates between facing a nav point
 * for a random 5 to 8 seconds and walking to a different random nav point. A walk ends through
 * OnStoppedMoving, which sets the state back to StartStaring; while walking, the coroutine does
 * nothing. Nav points are looked up by name at init, so each named object must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class SB_Kosmon_Idle : StoryBehaviour
{
	private enum MyStates
	{
		StartStaring,
		Stare,
		Walking
	}

	/// <summary>
	/// This defaults to StartStaring, so the first cycle faces walkNavs[0] without walking there.
	/// </summary>
	private MyStates myState;

	private float timeToStopStaring;

	private int currentNavIndex;

	private float minStareTime = 5;

	private float maxStareTime = 8;

	protected override bool PreLoadOneliners { get { return true; } }

	private string[] walkNavNames = new string[]{
		"KosmonFamousGrandfatherSpawn",
		"WindowNav1",
		"WindowNav2",
		"WindowNav3",
		"WindowNav4"
	};

	private List<Transform> walkNavs = new List<Transform>();

	protected override void DoInit ()
	{
		animator.SetBool("Thinking", true);

		foreach(string name in walkNavNames)
		{
			walkNavs.Add(GameObject.Find(name).transform);
		}

		StartCoroutine(RunMyBehaviour());

		actorOneliners.enabled = true;
	}

	IEnumerator RunMyBehaviour()
	{
		while(true)
		{
			switch(myState)
			{
				case MyStates.StartStaring:
					controller.AlignWithTransform(walkNavs[currentNavIndex]);
					timeToStopStaring = Time.time + Random.Range(minStareTime, maxStareTime);
					myState = MyStates.Stare;
					break;
				case MyStates.Stare:
					if(Time.time >= timeToStopStaring)
					{
						WalkToNextDestination();
						myState = MyStates.Walking;
					}
					break;
				case MyStates.Walking:
					break;
			}
			yield return null;
		}
	}

	private void WalkToNextDestination()
	{
		// This redraws until the index differs from the current one, so it needs at least two nav
		// names to finish.
		int nextNavIndex = Random.Range(0, walkNavNames.Length);
		while(currentNavIndex == nextNavIndex)
			nextNavIndex = Random.Range(0, walkNavNames.Length);
		currentNavIndex = nextNavIndex;
		controller.WalkTo(walkNavs[currentNavIndex].position);
		
	}

	void OnStoppedMoving()
	{
		myState = MyStates.StartStaring;
	}
}
