/*
 * Drives the etcetera door lock. Start waits for the story state, then shows a lock already saved
 * as open in its open idle pose without a collider. Using the key plays the open animation, stores
 * the flag, queues the state for saving, drops the collider and broadcasts the open message.
 */
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBP_EtceteraLock_Active : DefaultStoryBehaviour {

    public static readonly string lockParameter = "isopen";
    public static readonly string EtceteraLockOpenMessage = "The lock on the door to etcetera just opened";
    Animator _animator;
    Collider _collider;
    IEnumerator Start() {
        // Polling each frame means the saved flag is read only after the state has loaded.
        while(!GameController.Story.IsStoryStateLoaded)
            yield return null;
        _animator = GetComponent<Animator>();
        _collider = GetComponent<Collider>();
        if(Actor.State.GetBool(lockParameter)) {
            _animator.SetTrigger("OpenIdle");
            _collider.enabled = false;
        }
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp) {
        base.AfterItemPickedActions(ssr, ipp);
        _animator.SetTrigger("Open");
        Actor.State.SetBool(lockParameter, true);
        ssr.Add(Actor.State);
        _collider.enabled = false;
        Lornevel.Messenger.Broadcast(EtceteraLockOpenMessage);
    }
}
