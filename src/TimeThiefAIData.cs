/*
 * Shared data for the time thief's states: the chase radius, the animation controller, the hero
 * being hit, the current movement target, the wanted speed, and the companions list that
 * TT_TimeThiefAIController keeps in step.
 */
using System.Collections.Generic;

using UnityEngine;


public class TimeThiefAIData
{
	public static readonly float ChaseRadius = 20;

	public GameObject thermosIndicator;

	public TT_TimeThiefAnimationController AnimationController { get; set; }

	public TT_Hero CurrentHitTarget { get; set; }

	public TT_AITarget CurrentTarget = new TT_AITarget();

	public TimeThiefAIData( GameObject gameObject )
	{
		GameObject = gameObject;
	}

	public GameObject GameObject { get; private set; }

	public Transform Transform
	{
		get { return GameObject.transform; }
	}

	public float WantedSpeed { get; set; }

	public List<TT_Companion> Companions = new List<TT_Companion>();
}
