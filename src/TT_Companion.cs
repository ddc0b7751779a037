/*
 * An enemy that links itself to a time thief. SetLink registers it with the thief and points its
 * AI at the thief's controller; BreakLink undoes both. The link also breaks when the companion is
 * hurt, strays beyond MaximumLinkDistance, or dies, and on death its rigidbody is freed to move
 * vertically. A broadcast that all time thieves are hacked kills it through Die.
 */
using UnityEngine;


public class TT_Companion : TT_Enemy
{
	private TT_CompanionAIController _ai;
	private TT_TimeThief _timeThief;

	public GameObject chargedObject;

	public override bool TakenDown
	{
		get { return Died; }
	}

	public TT_TimeThief LinkedTimeThief
	{
		get { return _timeThief; }
	}

	public bool IsStunned
	{
		get { return _ai.IsStunned; }
	}

	protected override float StartHealth
	{
		get { return 7.5f; }
	}

	protected override void Awake()
	{
		base.Awake();
		_ai = GetComponent<TT_CompanionAIController>();
		AI = _ai;

		chargedObject.SetActive( true );

		Lornevel.Messenger.AddListener( TT_Messages.AllTimethiefHackedMessage, OnAllTimeThiefsHacked );
	}

	void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener( TT_Messages.AllTimethiefHackedMessage, OnAllTimeThiefsHacked );
	}

	void OnAllTimeThiefsHacked()
	{
		Die();
	}

	public void SetTimeThief( TT_TimeThief timeThief )
	{
		_timeThief = timeThief;
	}

	protected override void OnDied()
	{
		if ( _timeThief != null )
		{
			_timeThief.RemoveCompanion( this );
			BreakLink();

			var rb = GetComponent<Rigidbody>();
			// Zeroing drag and removing the Y freeze let the unlinked body move vertically without
			// damping.
			if ( rb != null )
			{
				rb.drag = 0;
				rb.constraints &= ~RigidbodyConstraints.FreezePositionY;
			}
		}
	}

	protected override void Update()
	{
		// The bar shows only once the companion is damaged, still alive and still linked.
		_healthUi.gameObject.SetActive( _healthRemaining < StartHealth && !TakenDown && LinkedTimeThief != null);
		_healthUi.ShowHealth( _healthRemaining / StartHealth );

		if ( _timeThief != null )
		{
			var distanceSqr = ( _timeThief.transform.position - transform.position ).sqrMagnitude;
			// Squared lengths are compared, which avoids a square root; with 7.5 the link breaks
			// beyond 56.25 squared units.
			if ( distanceSqr > TT_CompanionAIData.MaximumLinkDistance * TT_CompanionAIData.MaximumLinkDistance )
			{
				BreakLink();
			}
		}
	}

	public void SetLink( TT_TimeThief thief )
	{
		// Detach from any previous thief first, so that thief drops this companion from its lists.
		if ( _timeThief != null )
		{
			_timeThief.RemoveCompanion( this );
		}

		_timeThief = thief;
		_timeThief.AddCompanion( this );
		_ai.SetTimeThief( thief.AI as TT_TimeThiefAIController );
	}

	public void BreakLink()
	{
		if ( _timeThief != null )
		{
			_timeThief.RemoveCompanion( this );
		}

		_timeThief = null;
		_ai.SetTimeThief( null );
	}

	public override void Hurt()
	{
		_ai.GotHurt();
		BreakLink();
	}
}
