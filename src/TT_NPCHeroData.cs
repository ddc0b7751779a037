/*
 * Shared data for the NPC hero's states: search and attack ranges, the stone prefab and count, the
 * attack target, the current movement target, and the play area. TT_NPCHeroBounds captures that
 * area once as world x and z limits taken from two marker transforms.
 */
using UnityEngine;


public class TT_NPCHeroData
{
	public static readonly float SearchRadius = 16f;
	public static readonly float AttackRange  = 5;

	public GameObject StonePrefab { get; set; }
	public TT_Enemy   AttackTarget { get; set; }
	public bool IsFalling { get; set; }
	public TT_AITarget CurrentTarget = new TT_AITarget();

	public TT_NPCHeroData( GameObject gameObject, Animator animator, Transform topLeftBound, Transform bottomRightBound )
	{
		GameObject = gameObject;
		Animator   = animator;
		Bounds     = new TT_NPCHeroBounds( topLeftBound, bottomRightBound );
	}

	public GameObject GameObject { get; private set; }

	public Transform Transform
	{
		get { return GameObject.transform; }
	}

	public Animator Animator { get; private set; }

	public TT_NPCHeroBounds Bounds { get; private set; }

	public float WantedSpeed { get; set; }

	public int StoneCount { get; set; }
}

public class TT_NPCHeroBounds
{
	public TT_NPCHeroBounds( Transform topLeftBound, Transform bottomRightBound )
	{
		// The markers are read once at construction, so moving them later has no effect. Top and
		// Bottom are z values; Left and Right are x values.
		Top    = topLeftBound.position.z;
		Bottom = bottomRightBound.position.z;
		Left   = topLeftBound.position.x;
		Right  = bottomRightBound.position.x;
	}

	public float Top
	{
		get; private set;
	}

	public float Bottom
	{
		get; private set;
	}
	public float Left
	{
		get; private set;
	}

	public float Right
	{
		get; private set;
	}
}
