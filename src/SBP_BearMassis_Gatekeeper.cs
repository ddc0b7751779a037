/*
 * Gatekeeper behaviour for Bear Massis: when AfterDialogActions gets node 14 it saves a sleeping
 * flag in his actor state and adds a FellAsleepMessage broadcast as a callback on the save
 * request. The static WentToSleep reads that flag.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_BearMassis_Gatekeeper : DefaultStoryBehaviour {
    public static readonly string FellAsleepMessage = "Bear Massis fell asleep";
    private static readonly string IsSleepingState = "issleeping";
    private static readonly int AllMissionsCompletedNode = 14;

    public static bool WentToSleep {
        get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.BearMassis).State.GetBool(IsSleepingState); }
    }

    protected override void AfterDialogActions(DialogMessageArgs args) {
        // Every other node leaves the flag untouched.
        if (args.node == AllMissionsCompletedNode) {
            Actor.State.SetBool(IsSleepingState, true);
            args.ssr.Add(Actor.State, false);
            args.ssr.AddCallback(r => Messenger.Broadcast(FellAsleepMessage));
        }
    }
}
