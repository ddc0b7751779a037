/*
 * Hides the capsule's visual object when it is made invisible.
 */
using UnityEngine;

public sealed class TimeTravelCapsuleBehaviour : MonoBehaviour
{
	public GameObject visual;

	public void SetInvisible ()
	{
		visual.SetActive(false);
	}
}
