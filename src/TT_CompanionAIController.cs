/*
 * Companion AI. Initialize builds one shared TT_CompanionAIData and four states that read and
 * write it, and the machine starts in the searching state when the battle-start message arrives.
 * After each state step, PostStateUpdate turns the data's follow target, aim target and wanted
 * speed into calls on TT_CompanionMovement. TT_Companion passes link changes to the states through
 * SetTimeThief, and being hurt forces the stunned state.
 */
using UnityEngine;


public class TT_CompanionAIController : TT_BaseAIController
{
	private TT_CompanionAIData _data;

	private TT_CompanionMovement _movement;

	public GameObject aimingDecal;
	public GameObject impactDecal;
	public TT_LaserBeam laserBeam;

	public bool IsStunned
	{
		// Compares the exact runtime type, so a subclass of the stunned state would not count.
		get { return CurrentState.GetType() == typeof( TT_CompanionStunnedState ); }
	}

	protected override void Initialize()
	{
		_movement = GetComponent<TT_CompanionMovement>();

		_data = new TT_CompanionAIData( gameObject );

		_data.aimingDecal  = aimingDecal;
		_data.impactDecal  = impactDecal;
		_data.laserBeam    = laserBeam;

		_data.AnimationController = GetComponent<TT_CompanionAnimationController>();

		AddAIState( new TT_CompanionSearchingThiefState( _data ) );
		AddAIState( new TT_CompanionFollowingThiefState( _data ) );
		AddAIState( new TT_CompanionAimingState( _data ) );
		AddAIState( new TT_CompanionStunnedState( _data ) );

		Lornevel.Messenger.AddListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	void StartAI()
	{
		StartAIUpdate( TT_CompanionSearchingThiefState.StateName );
	}

	void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	protected override void PostStateUpdate()
	{
		if ( _data.CurrentFollowTarget.HasTarget )
		{
			_movement.SeekPathTo( _data.CurrentFollowTarget.Position );
		}

		if ( _data.CurrentAimTarget.HasTarget )
		{
			_movement.StartAiming( _data.CurrentAimTarget.Position );
		}
		else
		{
			_movement.StopAiming();
		}

		_movement.WantedMaxSpeed = _data.WantedSpeed;
	}

	public void SetTimeThief( TT_TimeThiefAIController timeThief )
	{
		_data.TimeThief = timeThief;
	}

	public void GotHurt()
	{
		SetState( TT_CompanionStunnedState.StateName );
	}
}
