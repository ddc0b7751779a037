/*
 * After the base init, it triggers the SittingSick animation and sets the Sick dialog portrait.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Sp0rn0s_SittingSick : DefaultStoryBehaviour {
    protected override void DoInit() {
       	base.DoInit();
		
		animator.SetTrigger("SittingSick");
        actorPortraits.SetDialogPortrait("Sick");
    }
}
