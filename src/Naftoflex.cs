/*
 * Drives a machine's animator and shows or hides its battery and fuel stone objects for each
 * stage. Opening the hood hides both, entering the battery shows it and fires the starting
 * trigger, and making fuel disables the collider, fires the running trigger and hides stones over
 * time until MadeFuel restores the collider.
 */
using System.Collections;
using UnityEngine;

public class Naftoflex : MonoBehaviour {

	private static readonly string enterBatteryTriggerName = "Starting";
	private static readonly string runningTriggerName = "Running";

	public GameObject battery;
	public GameObject[] fuelstones;
	public GameObject drivingPosition;
	public GameObject exitPosition;
	public RuntimeAnimatorController playerDrivingAC;

	private Animator _anim;

	public readonly float RunningAnimLength = 14.5f;	// time in seconds
	public readonly float RemoveFuelStoneInterval = 2;	// seconds
	public readonly float RemoveFuelStoneStartDelay = 1;	// seconds

	private void Awake() {
		_anim = GetComponent<Animator>();
	}

	public void EnableBattery(bool e) {
		battery.SetActive(e);
	}

	private void EnableFuelstones(bool e) {
		UpdateFuelstones(e ? fuelstones.Length : 0);
	}

	public void UpdateFuelstones(int amount) {
		for (int i = 0; i < fuelstones.Length; i++) {
			// Shows the first amount stones, e.g. amount 2 with four stones activates indexes 0
			// and 1; zero or less hides all.
			fuelstones[i].SetActive(amount > i);
		}
	}

	public void OpenEngineHood() {
		EnableBattery(false);
		EnableFuelstones(false);
	}

	public void EnterBattery() {
		EnableBattery(true);
		EnableFuelstones(false);

		TriggerAnim(enterBatteryTriggerName);
	}

	public void MakeFuel() {
		GetComponent<Collider>().enabled = false;

		TriggerAnim(runningTriggerName);

		StartCoroutine(RemoveFuelStones());
	}

	private void TriggerAnim(string triggerName) {
		_anim.SetTrigger(triggerName);
	}

	private IEnumerator RemoveFuelStones() {
		yield return new WaitForSeconds(RemoveFuelStoneStartDelay);
		// Hides from the last index down, one stone every interval after the start delay.
		for (int i = fuelstones.Length - 1; i >= 0; i--) {
			fuelstones[i].SetActive(false);
			yield return new WaitForSeconds(RemoveFuelStoneInterval);
		}
	}

	public void MadeFuel() {
		GetComponent<Collider>().enabled = true;
		// Speed zero freezes the animator on its current pose.
		_anim.speed = 0;
	}
}
