/*
 * Entering the state starts fire on the DragonBabyFire on the animator's object or a parent, using
 * this state's times.
 */
using UnityEngine;

public class DragonFireAnimationState : StateMachineBehaviour
{
    public float startFire;
    public float stopFire;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponentInParent<DragonBabyFire>().Fire(startFire, stopFire);
    }
}
