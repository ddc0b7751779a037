/*
 * NPC hero that first runs the base hero handling, then forwards pickups, hits, freezing and
 * thawing to its TT_NPCHeroAiController, which the attribute requires on the same object.
 */
using UnityEngine;


[RequireComponent( typeof( TT_NPCHeroAiController ) )]
public class TT_NPCHero : TT_Hero
{
	private TT_NPCHeroAiController _ai;

	protected override void Awake()
	{
		base.Awake();
		_ai = GetComponent<TT_NPCHeroAiController>();
	}

	public void PickUpStone()
	{
		_ai.AddStone( 1 );
	}

	public override void GetHit(Transform attacker = null)
	{
		base.GetHit( attacker );
		_ai.GetHit( attacker );
	}

	public override void Freeze()
	{
		base.Freeze();
		_ai.GetFrozen();
	}

	public override void Thaw()
	{
		base.Thaw();
		_ai.GetThawed();
	}
}
