/*
 * Drives a mole's digging visuals. While digging it shows particles and fires animator triggers.
 * When it reaches its goal it glides, turns and rescales over one second. When the level fails or
 * the game ends, it falls away. Rotation and goal moves run as coroutines, and starting a rotation
 * stops every coroutine on this component, including a goal move in progress.
 */
using UnityEngine;
using System.Collections;
using Pathfinding;
using System.Collections.Generic;
using Lornevel;


public class DiggingMole : MonoBehaviour
{
	public Animator animator;

	public GameObject digParticles;

	public string movingAnimationTrigger;
	public string idleAnimationTrigger;

	public float scaleOnReachedGoal = 1;

	private void Awake()
	{
	   	if(digParticles != null)
		    digParticles.gameObject.SetActive(false);

		//get messages about game over and fail
		Messenger.AddListener(LekkendeLeidingMessages.LevelFailed, OnGameOver);
		Messenger.AddListener(LekkendeLeidingMessages.GameOver, OnGameOver);
	}

	/// <summary>
	/// Instruct the mole to start digging
	/// </summary>
	public void StartDigging()
	{          
	   	if(digParticles != null)
	    	digParticles.gameObject.SetActive(true);

		animator.SetTrigger(movingAnimationTrigger);
	}

	private void StopDigging()
	{
		if(digParticles != null)
		    digParticles.gameObject.SetActive(false);

		animator.SetTrigger(idleAnimationTrigger);
	}

	public void ReachedGoal ( Vector3 endpos )
	{
		// Nearly freezes the dig animation while the goal move plays, without stopping the
		// animator.
		animator.speed = 0.01f;
		StartCoroutine (ReachedGoal (endpos, 1));
	}
	
	/// <summary>
	/// Rotates the mole in the given time
	/// </summary>
	/// <param name="goal"></param>
	/// <param name="time"></param>
	public void RotateMole(Quaternion goal, float time)
	{
		StopAllCoroutines ();
		StartCoroutine (RotateMoleUpdate(goal, time));
	}
	
	private IEnumerator RotateMoleUpdate(Quaternion goal, float time)
	{
		Quaternion startRot = transform.rotation;
		float timePassed = 0;
		
		// With a time of zero or less the loop never runs and the rotation stays as it was; on the
		// last frame Lerp clamps a ratio past 1 to the goal.
		while(timePassed < time)
		{
			timePassed += UnityEngine.Time.deltaTime;
			transform.rotation = Quaternion.Lerp (startRot, goal, timePassed / time);
			
			yield return null;
		}
	}
	
	private IEnumerator ReachedGoal ( Vector3 goal, float time )
	{
		// goal is a copy of the caller's vector, so lifting it two units only moves the mole's end
		// point.
		goal.y += 2;
		Vector3 startPos = transform.position;
		Quaternion startRot = transform.rotation;
		Vector3 startScale = transform.localScale;
		float timePassed = 0;
		
		while (timePassed < time)
		{
			timePassed += UnityEngine.Time.deltaTime;
			transform.position = Vector3.Lerp (startPos, goal, timePassed / time);
			transform.rotation = Quaternion.Lerp (startRot, Quaternion.LookRotation (Vector3.right), timePassed / time);
			transform.localScale = Vector3.Lerp (startScale, Vector3.one * scaleOnReachedGoal, timePassed / time);
			yield return null;
		}

		StopDigging();
	}
	
	private void OnGameOver()
	{
		StopDigging ();
		AnimateFall();
	}

	private void AnimateFall()
	{
		// Slides the mole 8 units along negative z, easing in, over the same time the grid uses to
		// destroy pieces.
		iTween.MoveTo(
			gameObject, iTween.Hash(
				iTweenX.position, transform.position - new Vector3(0, 0, 8),
				iTweenX.time, GridController.PieceDestroyTime,
				iTweenX.easeType, iTween.EaseType.easeInCubic					
		));
	}

	private void OnDestroy() {
		Messenger.RemoveListener(LekkendeLeidingMessages.LevelFailed, OnGameOver);
		Messenger.RemoveListener(LekkendeLeidingMessages.GameOver, OnGameOver);
	}
}
