/*
 * Shared data that the companion's states read and write: tuning constants, scene references set
 * by the controller, the current follow and aim targets, and timing values.
 */
using UnityEngine;


public class TT_CompanionAIData
{
	public static readonly float StartAimingRadius  = 7.5f;
	public static readonly float AimTime            = 2.75f;
	public static readonly float MinimumLinkDistance = 2.5f;
	public static readonly float MaximumLinkDistance = 7.5f;
	public static readonly float TimeToFireAgain    = 2.5f;

	public GameObject aimingDecal;
	public GameObject impactDecal;

	public TT_TimeThiefAIController TimeThief { get; set; }

	public TT_CompanionAnimationController AnimationController { get; set; }

	public TT_LaserBeam laserBeam;

	/// <summary>
	/// Both targets start inactive, and PostStateUpdate acts on them only once a state sets them.
	/// </summary>
	public TT_AITarget CurrentFollowTarget = new TT_AITarget();
	public TT_AITarget CurrentAimTarget = new TT_AITarget();

	public TT_CompanionAIData( GameObject gameObject )
	{
		GameObject = gameObject;
		// Controller is the TT_Companion on the same object, not the AI controller.
		Controller = gameObject.GetComponent<TT_Companion>();
	}

	public TT_Companion Controller { get; private set; }

	public GameObject GameObject { get; private set; }

	public Transform Transform
	{
		get { return GameObject.transform; }
	}

	public float WantedSpeed { get; set; }

	public float TimeLastFire { get; set; }
}
