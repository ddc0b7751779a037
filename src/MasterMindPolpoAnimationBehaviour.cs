/*
 * Attached to animator states; when a state is left, it calls AnimationCompleted by name on the
 * animator's GameObject.
 */
using UnityEngine;

public class MasterMindPolpoAnimationBehaviour : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        // Every exit from a state carrying this behaviour reaches AnimationCompleted, so each one
        // results in a SolutionAnimationEnded broadcast.
        animator.gameObject.SendMessage("AnimationCompleted");
    }
}
