/*
 * Fires the Vulkaan trigger on the assigned Animator to turn the volcano on.
 */
using UnityEngine;

public class VolcanoSwitchBehaviour : MonoBehaviour {
	public Animator animator;

	public void TurnOn()
	{
		animator.SetTrigger ("Vulkaan");
	}
}
