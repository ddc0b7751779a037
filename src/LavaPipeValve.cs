/*
 * When the animator enters this state, a particle system on the animated object or its children
 * starts playing.
 */
using UnityEngine;

public class LavaPipeValve : StateMachineBehaviour
{
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		ParticleSystem ps = animator.gameObject.GetComponentInChildren<ParticleSystem>();
		ps.Play();
	}
}
