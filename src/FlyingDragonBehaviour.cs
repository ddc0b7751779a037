/*
 * Assigns the inspector-set controller to this object's Animator on Start, then fires its "Flying"
 * trigger.
 */
using UnityEngine;

public class FlyingDragonBehaviour : MonoBehaviour
{
	public RuntimeAnimatorController ac;

	private string flyingTriggerName = "Flying";

	// Use this for initialization
	public void Start ()
	{
		Animator anim = GetComponent<Animator>();
		anim.runtimeAnimatorController = ac;
		anim.SetTrigger(flyingTriggerName);
	}
}
