/*
 * On each pass through an animator state, rolls a random chance and sets a named trigger if the
 * roll succeeds.
 */
using UnityEngine;

public class TriggerOnAnimationState : StateMachineBehaviour {
    public string trigger;

    [Range(0f, 1f)]
    public float triggerChance = 0.5f;

    int loopCount = 0;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // Starting at -1 makes the first update, at loop 0, count as a new pass.
        loopCount = -1;
    }

    void Roll(Animator animator, AnimatorStateInfo stateInfo) {
        if (Random.value <= triggerChance) {
            animator.SetTrigger(trigger);
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // The integer part of normalizedTime counts completed loops, so the roll happens once per
        // loop; for example, 0.3 and 0.9 both give 0.
        int loop = (int)stateInfo.normalizedTime;
        if (loop == loopCount) return;
        loopCount = loop;

        Roll(animator, stateInfo);
    }
}
