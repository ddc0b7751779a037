/*
 * After the default post-dialog actions, starts a teleport and passes the actor's ForceInitialize
 * to it as an Action.
 */
using Lornevel.Story;
using UnityEngine;
using System;

public class SBP_MadameQ_CandidateDreamSleeper : DefaultStoryBehaviour {

    protected override void AfterDialogActions(DialogMessageArgs args) {
        base.AfterDialogActions(args);
        InitiateTeleport(new Action(Actor.ForceInitialize));
    }
}
