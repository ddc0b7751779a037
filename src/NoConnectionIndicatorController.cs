/*
 * Blinks an indicator object for as long as this panel is enabled. It presents itself to the UI
 * controller as an overlay that blocks background clicks, does not blur, and cannot be closed with
 * Esc. Awake caches the two waits, OnEnable starts the blink loop and OnDisable stops it.
 * OnExitClicked runs the exit callback first and then asks UIController to destroy the panel by
 * its GameObject name.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.UI;

public class NoConnectionIndicatorController : MonoBehaviour, IPanelController
{
	public GameObject indicator;
	public virtual bool CanBeClosedWithEsc { get { return false; } }
	public bool BlockBackgroundMouseClicks { get { return true; } }
	public bool BlurBackground { get { return false; } }
    public bool CreateAsFirstChildOfCanvas { get { return false; } }
	public bool IsOverlay { get { return true; } }

	public System.Action<IPanelController> CallbackOnExit { get; set; }

	private WaitForSeconds blinkWaitOn;
	private WaitForSeconds blinkWaitOff;

	public void StopAudio() { }
	public void UpdateScreenSize() { }

	public void OnExitClicked() {

		if (CallbackOnExit != null)
			CallbackOnExit(this);

		MonoSingleton<UIController>.Instance.DestroyPanel(gameObject.name);
	}

    /// <summary>
    /// The waits are created once and then reused on every blink cycle.
    /// </summary>
    void Awake() {
		blinkWaitOn = new WaitForSeconds(1f);
		blinkWaitOff = new WaitForSeconds(.2f);
	}

	void OnEnable() {
		StartCoroutine(Blink());
	}

	void OnDisable() {
		StopAllCoroutines();
	}

	/// <summary>
	/// The loop shows the indicator for 1 s and hides it for 0.2 s, and never ends on its own; it
	/// stops only when OnDisable calls StopAllCoroutines.
	/// </summary>
	private IEnumerator Blink() {
		while(true) {
			indicator.SetActive(true);
			yield return blinkWaitOn;
			indicator.SetActive(false);
			yield return blinkWaitOff;
		}
	}

}
