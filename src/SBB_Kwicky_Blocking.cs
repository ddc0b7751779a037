/*
 * Makes Kwicky move out of the way when dialog BA3_MEnKBroodbakken ends: it walks to the scene
 * object named by WalkToNav, and stopping there makes the actor re-check its loader. The dialog
 * listener only exists between OnEnable and OnDisable, so a disabled component does not react.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Kwicky_Blocking : StoryBehaviour {
    public SBB_Kwicky_Blocking() {
    }

    protected override void DoInit() {
        actorOneliners.enabled = true;
    }

    private void OnEnable() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }

    private void OnDisable() {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != DialogNames.BA3_MEnKBroodbakken)
            return;
        this.StartCoroutine(WaitToWalk());
    }

    private System.Collections.IEnumerator WaitToWalk() {
        // Defers the walk by one frame after the dialog-end message arrives.
        yield return null;
        controller.WalkTo(UnityEngine.GameObject.Find(SBB_Kwicky_Blocking.WalkToNav).transform.position);
    }

    private void OnStoppedMoving() {
        Actor.ForceLoaderCheck();
    }

    private static readonly string WalkToNav = "KwickyNotBlocking";
}
