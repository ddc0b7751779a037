/*
 * Base for player-side heroes built on TT_Actor's movement. It counts how many attackers target
 * it, plus a reservation flag that Update clears each frame, so the reservation must be renewed
 * every frame. Freeze and Thaw set a flag that drives the frozen effect and stops the animator
 * when the timescale message arrives. GetHit stops walking, faces the attacker, triggers the hit
 * animation and runs DoFall. DoFall arcs the hero backward to the ground and keeps IsFalling set,
 * which disables movement, until the fall animation time has passed.
 */
using System.Collections;

using UnityEngine;


public abstract class TT_Hero : TT_Actor
{
	[SerializeField] private float _speed = 2;
	[SerializeField] private TT_FrozenEffect _frozenEffect;

	protected Animator _animator;

	private int _targetCount;

	public bool IsTargeted
	{
		get { return _targetCount > 0 || IsReservedTarget; }
	}

	public bool IsReservedTarget { get; private set; }
	public bool IsFrozen { get; private set; }
	public bool IsFalling { get; protected set; }

	protected override void Awake()
	{
		base.Awake();

		_animator                = GetComponentInChildren<Animator>();
		_movement.WantedMaxSpeed = _speed;

		Lornevel.Messenger.AddListener<TT_TimescaleUpdatedArgs>( TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated );
	}

	protected virtual void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<TT_TimescaleUpdatedArgs>( TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated );
	}

	protected virtual void Update()
	{
		_movement.enabled = !IsFalling;
		IsReservedTarget  = false;

		_frozenEffect.SetFrozenAmount( IsFrozen ? 1 : 0 );
	}

	public virtual void SetIsTargeted( bool isTargeted )
	{
		// Calls must be paired, with one false for each earlier true, for IsTargeted to return to
		// false.
		_targetCount += isTargeted ? 1 : -1;
	}

	public virtual void Freeze()
	{
		IsFrozen = true;
	}

	public virtual void Thaw()
	{
		IsFrozen = false;
	}

	private void OnTimescaleUpdated( TT_TimescaleUpdatedArgs args )
	{
		if ( _animator != null )
		{
			_animator.speed = IsFrozen ? 0 : TT_Time.Scale;
		}
	}

	public void ReserveTarget()
	{
		IsReservedTarget = true;
	}

	protected virtual void StopWalking()
	{
		( _movement as TT_TerrainMovement ).ClearPath();
	}

	public virtual void GetHit( Transform attacker = null )
	{
		StopWalking();
		if (attacker != null)
		{
			transform.LookAt( attacker );
		}
		_animator.SetTrigger( "Hit" );
		StartCoroutine( DoFall() );
	}

	IEnumerator DoFall()
	{
		IsFalling = true;

		float delayTime    = 0.2f;
		float fallDistance = 3;
		float timeToGround = 0.5f;

		float fallAnimationTime = 2;

		float timePassed = 0;

		Vector3 startPosition = transform.position;
		// The landing point is 3 units behind the hero at height y=0, and the arc peak is 1 unit
		// above the midpoint.
		Vector3 endPosition   = transform.position + transform.forward.normalized * -fallDistance;
		endPosition.y = 0;
		Vector3 midPosition = Vector3.Lerp( startPosition, endPosition, 0.5f );
		midPosition.y += 1;

		// wait till knockback has started, i.e. delay time
		while ( timePassed < delayTime )
		{
			timePassed += TT_Time.DeltaTime;
			yield return null;
		}

		// knock back what hurt actor (post delay)
		timePassed = 0;
		while ( timePassed < timeToGround / 2 )
		{
			timePassed += TT_Time.DeltaTime;
			// The ratio only reaches about 1 on the last frame, and sin(1) is about 0.84, so each
			// half stops short of its end point; the assignment after the loops sets the landing
			// spot exactly.
			var time = Mathf.Sin( timePassed / ( timeToGround / 2 ) );

			transform.position = Vector3.Lerp( startPosition, midPosition, time );
			yield return null;
		}
		timePassed = 0;
		while ( timePassed < timeToGround / 2 )
		{
			timePassed += TT_Time.DeltaTime;
			var time = Mathf.Sin( timePassed / ( timeToGround / 2 ) );

			transform.position = Vector3.Lerp( midPosition, endPosition, time );
			yield return null;
		}

		transform.position = endPosition;

		// Counting starts at timeToGround, so after the delay the whole fall, ground time
		// included, lasts about fallAnimationTime (2).
		timePassed = timeToGround;
		while ( timePassed < fallAnimationTime )
		{
			timePassed += TT_Time.DeltaTime;
			yield return null;
		}

		IsFalling = false;
	}
}
