/*
 * Time thief enemy that keeps its linked companions in a list, mirrored into its AI controller's
 * data through AddCompanion and RemoveCompanion. Its health bar stays hidden while any companion
 * is linked. When hacked to death, it marks itself taken down, broadcasts that, and breaks every
 * companion link.
 */
using System.Collections.Generic;

using UnityEngine;


[RequireComponent( typeof( TT_TimeThiefAIController ) )]
public class TT_TimeThief : TT_Enemy
{
	private bool _hacked;

	private List<TT_Companion> _companions = new List<TT_Companion>();

	protected override float StartHealth
	{
		get { return 3.75f; }
	}

	public override bool TakenDown
	{
		get { return _hacked; }
	}

	public bool HasCompanion
	{
		get { return _companions.Count > 0; }
	}

	protected override void Awake()
	{
		base.Awake();
		AI = GetComponent<TT_TimeThiefAIController>();
	}

	protected override void OnDied()
	{
		_hacked = true;
		Lornevel.Messenger.Broadcast( TT_Messages.TimethiefHackedMessage );

		// get all companions to stop following
		foreach ( var companion in new List<TT_Companion>( _companions ) )
		{
			companion.BreakLink();
		}
	}

	public void AddCompanion( TT_Companion companion )
	{
		_companions.Add( companion );
		( AI as TT_TimeThiefAIController ).AddCompanion( companion );
	}

	public void RemoveCompanion( TT_Companion companion )
	{
		_companions.Remove( companion );
		( AI as TT_TimeThiefAIController ).RemoveCompanion( companion );
	}

	public TT_Companion GetCompanion()
	{
		// Throws when no companion is linked, so check HasCompanion first.
		return _companions[0];
	}

	protected override void Update()
	{
		_healthUi.gameObject.SetActive( _healthRemaining < StartHealth && !TakenDown && !HasCompanion );
		_healthUi.ShowHealth( _healthRemaining / StartHealth );
	}
}
