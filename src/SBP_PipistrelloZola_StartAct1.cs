/*
 * Waits for Zola's arrival message, then reveals Zola through the component and tweens this object
 * up and away over seven seconds. When the tween completes, the actor is forced to initialize
 * again. The listener is removed on the first message, so the flight starts only once.
 */
using Lornevel;
using UnityEngine;

public class SBP_PipistrelloZola_StartAct1 : StoryBehaviour
{
	private static readonly Vector3 _targetOffset = new Vector3(10.0f, 100f, 10.0f);
	private static readonly float _flyTime = 7.0f;

	protected override void DoInit() {
	}

	private void Awake()
	{
		Messenger.AddListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, FlyAway);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, FlyAway);
	}

	private void FlyAway()
	{
		Messenger.RemoveListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, FlyAway);
		this.GetComponent<PipistrelloZolaBehaviour>().ShowZola();

		// For example, starting from (0, 0, 0), the target is (10, 100, 10).
		var targetPosition = transform.position + _targetOffset;
		iTween.MoveTo(gameObject, iTween.Hash (iTweenX.position, targetPosition,
			iTweenX.easeType, iTween.EaseType.easeInCubic,
			iTweenX.time, _flyTime,
			iTweenX.onComplete, "OnFlyAwayComplete"));
	}

	private void OnFlyAwayComplete()
	{
		Actor.ForceInitialize();
	}
}
