/*
 * Puts the object's DreamMachineBehaviour component into its normal state when the behaviour
 * initialises.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_DreamMachine_Fixed : StoryBehaviour {
    protected override void DoInit() {
        gameObject.GetComponent<DreamMachineBehaviour>().SwitchStateToNormal();
    }
}
