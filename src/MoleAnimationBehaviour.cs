/*
 * When the animator leaves the state this behaviour is attached to, tells the object's
 * MoleBehaviour that the mole went back in its hole.
 */
using Lornevel;
using UnityEngine;

public class MoleAnimationBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<MoleBehaviour>().WentBackInHole();
    }
}
