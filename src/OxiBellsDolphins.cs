/*
 * Alternates two dolphin animators, one loading the canon while the other idles offscreen. Each
 * FishArrived message starts a reload that triggers both animations, waits 2.5 seconds, then swaps
 * which animator and mouth count as active before broadcasting DolphinReloaded. Defeat and victory
 * drive both animators at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;

public class OxiBellsDolphins : MonoBehaviour
{
	#region State
	private readonly WaitForSeconds _reloadTime = new WaitForSeconds(2.5f);
	private Animator _activeAnimator;
	private Animator _offscreenAnimator;
	#endregion

	#region Components
	public Animator leftDolphin;
	public Animator rightDolphin;
	public Transform leftMouth;
	public Transform rightMouth;
	#endregion

	#region Getters
	public Transform ActiveMouth { get; private set; }
	public Transform OffscreenMouth { get; private set; }
	#endregion

	private void Awake()
	{
		// Initialize dolphins
		_activeAnimator = leftDolphin;
		_offscreenAnimator = rightDolphin;
		// The left dolphin starts active with IsStartIdle set, the right one offscreen without it.
		_activeAnimator.SetBool("IsStartIdle", true);
		_offscreenAnimator.SetBool("IsStartIdle", false);
		_activeAnimator.SetBool("IsAwake", true);
		_offscreenAnimator.SetBool("IsAwake", true);
		
		// Get exit points
		ActiveMouth = leftMouth;
		OffscreenMouth = rightMouth;

		// Removed again in OnDestroy, so the messenger stops calling a destroyed object.
		Messenger.AddListener(OxiBellsMessages.FishArrived, Reload);
	}

	private void Reload()
	{
		StartCoroutine(DoReload());
	}

	private IEnumerator DoReload()
	{
		// Initiate the animations
		_activeAnimator.SetTrigger("Load");
		_offscreenAnimator.SetTrigger("GoToIdle");
		// Wait until animations are complete
		yield return _reloadTime;

		// Switch animators and corresponding mouth
		Animator tempAnimator = _activeAnimator;
		// Swapping after the wait makes each reload alternate sides, and ActiveMouth follows the
		// animator.
		_activeAnimator = _offscreenAnimator;
		_offscreenAnimator = tempAnimator;
		Transform tempMouth = ActiveMouth;
		ActiveMouth = OffscreenMouth;
		OffscreenMouth = tempMouth;

		// Tell everyone the dolphin is ready
		Messenger.Broadcast(OxiBellsMessages.DolphinReloaded);
	}

	public void AcceptDefeat()
	{
		_activeAnimator.SetTrigger("Lose");
		_offscreenAnimator.SetTrigger("Lose");
	}

	public void BeVictorious()
	{
		// Victory is a bool that stays set, while defeat uses one-shot triggers.
		_activeAnimator.SetBool("Victory", true);
		_offscreenAnimator.SetBool("Victory", true);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(OxiBellsMessages.FishArrived, Reload);
	}
}
