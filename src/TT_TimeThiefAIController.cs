/*
 * Time thief AI. Initialize builds TimeThiefAIData and four states, starting in the waiting state
 * on the battle-start message. PostStateUpdate passes the current target to TT_TimeThiefMovement
 * with OnPathCompleted as the callback, which cancels the target on arrival. It also drops the
 * target when no path exists and none is being sought. TT_TimeThief makes the companion add and
 * remove calls.
 */
using UnityEngine;


public class TT_TimeThiefAIController : TT_BaseAIController
{
	private TT_TimeThiefMovement _movement;
	private TimeThiefAIData _data;

	protected override void Initialize()
	{
		_movement = GetComponent<TT_TimeThiefMovement>();

		_data = new TimeThiefAIData( gameObject );
		_data.AnimationController = GetComponent<TT_TimeThiefAnimationController>();

		AddAIState( new TimeThiefWaitingState( _data ) );
		AddAIState( new TimeThiefChasingState( _data ) );
		AddAIState( new TimeThiefHitState( _data ) );
		AddAIState( new TimeThiefTimeOutState( _data ) );

		Lornevel.Messenger.AddListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	void StartAI()
	{
		StartAIUpdate( TimeThiefWaitingState.StateName );
	}

	void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	protected override void PostStateUpdate()
	{
		if ( _data.CurrentTarget.HasTarget )
		{
			_movement.SeekPathTo( _data.CurrentTarget.Position, OnPathCompleted );
			if ( !_movement.HasPathToTarget && !_movement.IsSeekingPath )
			{
				_data.CurrentTarget.CancelTarget();
			}
		}

		// Speed is copied on every step, so a state's change to WantedSpeed applies in the same
		// update.
		_movement.WantedMaxSpeed = _data.WantedSpeed;
	}

	public void AddCompanion( TT_Companion companion )
	{
		_data.Companions.Add( companion );
	}

	public void RemoveCompanion( TT_Companion companion )
	{
		_data.Companions.Remove( companion );
	}

	private void OnPathCompleted()
	{
		if ( _data.CurrentTarget != null )
		{
			_data.CurrentTarget.CancelTarget();
		}
	}
}
