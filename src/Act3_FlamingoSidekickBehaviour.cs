/*
 * Moves a follower flamingo after a target NPCController with a small state machine. In Following
 * it steers directly each frame through the CharacterController, with the NPCController disabled
 * and speed scaled by distance. Falling too far behind switches to Searching, which enables path
 * walking until the follower is back in range. Leader messages trigger camping (walk to a random
 * nearby spot, then a training animation) or stepping aside, and OnStoppedMoving moves those
 * states on. Every state change stops all running coroutines, and a missing target forces
 * Training.
 */
using System.Collections;
using UnityEngine;

public class Act3_FlamingoSidekickBehaviour : MonoBehaviour
{
	private enum FlamingoSidkickState
	{
		Following = 0,
		Searching,
		MovingAsside,
		FindingTrainingSpot,
		Training
	}

	//Const
	private static readonly float FollowInterval = 2;
	private static readonly string IdleAnimName = "Idle1";
	private static readonly string[] TrainingAnims = new[] {"Squat", "OneLeggedSquat"};

	//Public
	public NPCController target;

	//MonoBehaviour
	private NPCController controller;
	private CharacterController charController;
	private Animator anim;
	private FlamingoSidkickState myState;

	public float standStillTreshold = 0.05f;
	public float minDistTreshold = 1f;
	public float maxSpeed = 10f;
	public float maxDistance = 10f;
	public float trainingSpotMaxDistance = 10;

	private float MySpeed
	{
		get
		{
			var distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
			var distance = Mathf.Max(0f, distanceToTarget - minDistTreshold);

			// Speed grows linearly past minDistTreshold and is capped at maxSpeed, then scaled to
			// this frame. Example: at distance 6, (6-1)/10*10 = 5 units per second.
			return Mathf.Abs(Mathf.Min(1f, distance / maxDistance) * maxSpeed) * Time.deltaTime;
		}
	}

	//MonoBehaviour
	private void Start()
	{
		controller = gameObject.GetComponent<NPCController>();
		charController = gameObject.GetComponent<CharacterController>();
		anim = gameObject.GetComponent<Animator>();

		// Disabled so path walking does not fight the direct CharacterController moves; runSpeed
		// only matters once Searching or spot-finding re-enables it.
		controller.enabled = false;
		controller.runSpeed = maxSpeed;
		SetState(FlamingoSidkickState.Following);
	}

	//Message event from leader
	public void FollowTheLeader()
	{
		SetState(FlamingoSidkickState.Following);
	}

	//Message event from leader
	public void LetsCampHere()
	{
		SetState(FlamingoSidkickState.FindingTrainingSpot);
	}

	//Message event from leader
	public void MoveAsside()
	{
		// Repeated collisions while already stepping aside are ignored, so the follower does not
		// pick a new spot on every hit.
		if (myState == FlamingoSidkickState.MovingAsside) return;
		SetState(FlamingoSidkickState.MovingAsside);
	}

	//Behaviour
	private void SetState(FlamingoSidkickState state)
	{
		// Only one behaviour loop may run at a time. The loops call SetState themselves, which
		// stops them as well.
		StopAllCoroutines();

		// Leaving Training, or re-entering it, first resets the animator to idle.
		if (myState == FlamingoSidkickState.Training)
			anim.SetTrigger(IdleAnimName);

		myState = target == null ? FlamingoSidkickState.Training : state;

		switch (myState)
		{
			case FlamingoSidkickState.Following:
				StartCoroutine(FollowBehaviourLoop());
				break;

			case FlamingoSidkickState.Searching:
				StartCoroutine(SearchBeahviourLoop());
				break;

			case FlamingoSidkickState.MovingAsside:
				FindANiceSpot();
				break;

			case FlamingoSidkickState.FindingTrainingSpot:
				FindANiceSpot();
				break;

			case FlamingoSidkickState.Training:
				Training();
				break;
		}		
	}

	//Events
	private void OnStoppedMoving()
	{
		// Checked in this order so a follower that reaches its training spot becomes Training and
		// is not also caught by the MovingAsside check.
		if (myState == FlamingoSidkickState.FindingTrainingSpot)
			SetState(FlamingoSidkickState.Training);

		if (myState == FlamingoSidkickState.MovingAsside)
			SetState(FlamingoSidkickState.Following);
	}

	//Internal behaviour loop
	private IEnumerator FollowBehaviourLoop()
	{
		controller.enabled = false;

		while (true)
		{
			var isFarFromTarget = Vector3.Distance(transform.position, target.transform.position) > maxDistance;
			if (isFarFromTarget)
			{
				SetState(FlamingoSidkickState.Searching);
				break;
			}

			//Turn to target direction
			var targetDirection = target.transform.position - transform.position;
			// Flattened so the follower only turns around the vertical axis.
			targetDirection.y = 0;

			if (targetDirection != Vector3.zero)
			{
				targetDirection = Quaternion.LookRotation(targetDirection).eulerAngles;
				targetDirection.x = 0;
				targetDirection.z = 0;
				iTween.RotateUpdate(gameObject, targetDirection, controller.rotateSpeed * Time.deltaTime);
			}

			//Move towards target
			charController.Move((target.transform.position - transform.position).normalized * MySpeed);

			if (anim != null)
				anim.SetFloat("Speed", MySpeed > standStillTreshold ? 0.5f : 0.0f);

			yield return null;
		}
	}

	private IEnumerator SearchBeahviourLoop()
	{
		controller.enabled = true;

		while (Vector3.Distance(transform.position, target.transform.position) > maxDistance)
		{
			controller.WalkTo(target.transform.position);
			yield return new WaitForSeconds(FollowInterval);
		}

		SetState(FlamingoSidkickState.Following);
	}

	private void FindANiceSpot()
	{
		controller.enabled = true;

		// A random point within 5 units on the horizontal plane around the current position.
		var spot = (Random.insideUnitCircle * 5);
		var position = new Vector3(transform.position.x + spot.x, transform.position.y, transform.position.z + spot.y);

		controller.WalkTo(position);
	}

	private void Training()
	{
		controller.enabled = false;

		if (anim == null) return;
		anim.SetTrigger(TrainingAnims[Random.Range(0, TrainingAnims.Length)]);
	}
}
