/*
 * NPC hero AI. Initialize builds shared TT_NPCHeroData with the area bounds and six states, and
 * the battle-start message starts the machine in the idle state. After each state step,
 * PostStateUpdate sends the current target to TT_HeroMovement and sets the speed. Hits, freezing
 * and thawing force the falling, frozen and idle states.
 */
using UnityEngine;


public class TT_NPCHeroAiController : TT_BaseAIController
{
	private                 TT_NPCHeroData      _data;
	private                 TT_HeroMovement     _movement;

	[SerializeField] private GameObject       _stonePrefab;
	[SerializeField] private Transform        _topLeftBound;
	[SerializeField] private Transform        _bottomRightBound;

	public bool IsFalling
	{
		get { return _data.IsFalling; }
	}

	protected override void Initialize()
	{
		_movement = GetComponent<TT_HeroMovement>();

		_data = new TT_NPCHeroData( gameObject, GetComponentInChildren<Animator>(), _topLeftBound, _bottomRightBound );
		_data.StonePrefab = _stonePrefab;

		AddAIState( new NPCIdleState( _data ) );
		AddAIState( new NPCHeroSearchStoneState( _data ) );
		AddAIState( new NPCHeroSearchCompanionState( _data ) );
		AddAIState( new NPCHeroAttackState( _data ) );
		AddAIState( new NPCHeroFallingState( _data ) );
		AddAIState( new NPCHeroFrozenState( _data ) );

		Lornevel.Messenger.AddListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	public void AddStone( int amount )
	{
		// The amount is added as given, so a negative value lowers the count.
		_data.StoneCount += amount;
	}

	void StartAI()
	{
		StartAIUpdate( NPCIdleState.StateName );
	}

	void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener( TT_Messages.TimeThiefBattleStartGame, StartAI );
	}

	protected override void PostStateUpdate()
	{
		if ( _data.CurrentTarget.HasTarget )
		{
			_movement.SeekPathTo( _data.CurrentTarget.Position );
			// When no path exists and none is being sought, the target is dropped so it is not
			// requested again on every update.
			if ( !_movement.HasPathToTarget && !_movement.IsSeekingPath )
			{
				_data.CurrentTarget.CancelTarget();
			}
		}

		_movement.WantedMaxSpeed = _data.WantedSpeed;
	}

	public void GetHit( Transform attacker = null )
	{
		SetState( NPCHeroFallingState.StateName );
	}

	public void GetFrozen()
	{
		SetState( NPCHeroFrozenState.StateName );
	}

	public void GetThawed()
	{
		SetState( NPCIdleState.StateName );
	}
}
