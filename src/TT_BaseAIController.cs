/*
 * Runs a state machine of BaseAIState objects in a coroutine on this MonoBehaviour. Subclasses
 * register states in Initialize, which Awake calls, through AddAIState; StartAIUpdate then picks
 * the start state by name. Each cycle calls PreStateUpdate, the state's update with the elapsed
 * time, and PostStateUpdate, then asks the state for its successor and waits the time it requests.
 * SetState swaps states by name and can also be called by subclasses outside the loop.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public abstract class TT_BaseAIController : MonoBehaviour
{
	protected bool Asleep;

	protected bool IsRunning { get; private set; }
	private BaseAIState _currentState;

	protected BaseAIState CurrentState
	{
		get { return _currentState; }
	}

	private readonly List<BaseAIState> _aiStates = new List<BaseAIState>();
	private Coroutine                  _aiUpdate;

	private void Awake()
	{
		Initialize();
	}

	protected abstract void Initialize();

	protected void AddAIState( BaseAIState aiState )
	{
		_aiStates.Add( aiState );
	}

	public void StartAIUpdate( string startState )
	{
		StopAIUpdate();
		IsRunning = true;
		_aiUpdate = StartCoroutine( DoAIUpdate( startState ) );
	}

	public void StopAIUpdate()
	{
		IsRunning = false;
		if ( _aiUpdate != null )
		{
			StopCoroutine( _aiUpdate );
			_currentState.OnStateExit();
			_aiUpdate = null;
		}
	}

	IEnumerator DoAIUpdate( string startState )
	{
		_currentState = GetAIState( startState );
		_currentState.OnStateEnter();

		float deltaTimeUpdate   = 0;
		float timeTillNextUpdate = 0;

		while ( true )
		{
			while ( Asleep ) yield return null;

			// Update
			PreStateUpdate();
			_currentState.OnStateUpdate( deltaTimeUpdate );
			PostStateUpdate();

			// Find out if we need to change states
			var nextState = _currentState.GetNextState();

			// Make sure we run the OnUpdate immediate if we input the next state
			timeTillNextUpdate = SetState( nextState ) ? 0 : _currentState.GetTimeForNextUpdate();

			// Elapsed time is summed from zero over the wait below and passed to the next
			// OnStateUpdate. For example, a 0.5 wait at 0.2 per frame runs three frames (0.3, 0.1,
			// -0.1 remaining) and passes about 0.6. A wait of 0 still yields one frame.
			deltaTimeUpdate = 0;

			while ( timeTillNextUpdate >= 0 )
			{
				var deltaTime = TT_Time.DeltaTime;
				deltaTimeUpdate   += deltaTime;
				timeTillNextUpdate -= deltaTime;

				yield return null;
			}
		}
	}

	protected bool SetState( string state )
	{
		if ( !string.IsNullOrEmpty( state ) && _currentState.Name != state )
		{
			_currentState.OnStateExit();
			_currentState = GetAIState( state );
			_currentState.OnStateEnter();
			// Runs right after entering, so subclass movement reacts to the new state even when
			// SetState is called from outside the loop.
			PostStateUpdate();
			return true;
		}

		return false;
	}

	protected virtual void PreStateUpdate()
	{
	}

	protected virtual void PostStateUpdate()
	{
	}

	private BaseAIState GetAIState( string aiStateKey )
	{
		foreach ( var aiState in _aiStates )
		{
			if ( aiState.Name == aiStateKey )
			{
				return aiState;
			}
		}

		Debug.LogErrorFormat( "The state \"{0}\" is not implemented in this controller", aiStateKey );

		return null;
	}
}
