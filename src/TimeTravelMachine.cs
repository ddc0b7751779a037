/*
 * Toggles between the active and inactive light sets, and freezes the machine by disabling its
 * Animator, which halts its animation.
 */
using UnityEngine;

public class TimeTravelMachine : MonoBehaviour {
	public GameObject[] ActiveLights;
	public GameObject[] InactiveLights;
	public Animator Animator;

	public void SetLights(bool on)
	{
		foreach (GameObject go in ActiveLights)
		{
			go.SetActive(on);
		}
		foreach (GameObject go in InactiveLights)
		{
			go.SetActive(!on);
		}
	}

	public void SetFrozen(bool frozen)
	{
		Animator.enabled = !frozen;
	}
}
