/*
 * Base for enemies whose health is drained by hacking. Hack subtracts the frame's
 * TT_Time.DeltaTime, so health counts seconds of hacking, and Die runs when it reaches zero.
 */
using UnityEngine;


public abstract class TT_Enemy : TT_Actor
{
	protected TT_BaseAnimationController AnimationController { get; set; }
	public TT_BaseAIController AI { get; protected set; }
	[SerializeField] protected TT_HealthUI _healthUi;

	public Transform linkAnchor;

	protected bool Died;
	protected float _healthRemaining;

	protected abstract float StartHealth { get; }

	public abstract bool TakenDown { get; }

	protected override void Awake()
	{
		base.Awake();
		_healthRemaining = StartHealth;
		AnimationController = GetComponent<TT_BaseAnimationController>();
	}

	protected virtual void Update()
	{
		// The bar is shown only when the enemy is damaged and not taken down.
		_healthUi.gameObject.SetActive( _healthRemaining < StartHealth && !TakenDown );
		_healthUi.ShowHealth( _healthRemaining / StartHealth );
	}

	protected void Die()
	{
		// Died guards against repeated calls, for example from Hack on every later frame.
		if ( !Died )
		{
			Died           = true;
			DisableMovement();
			AI.StopAIUpdate();
			OnDied();
			AnimationController.SetDisabled();
		}
	}

	public virtual void Hurt()
	{
	}

	protected virtual void OnDied()
	{
	}

	public void Hack()
	{
		_healthRemaining -= TT_Time.DeltaTime;
		if ( _healthRemaining <= 0 )
		{
			Die();
		}
	}
}
