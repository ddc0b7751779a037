/*
 * Starts the cleaning job. Micky sits highlighted on the swing, and a click while highlighted
 * starts the current dialog with a dialog-end listener. When that dialog ends, Micky stamps
 * startedCleaning with the current time into the dialog's save request, leaves the swing, idles
 * the swingset and walks to MickyCleanSeatNav. The stop snaps Micky onto that spot and forces a
 * loader check, which lets SBB_Micky_HelpCleaning_Loader see the stamp and move on.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Micky_HelpCleaning : StoryBehaviour {
    public SBB_Micky_HelpCleaning() {
    }

    protected override void DoInit() {
        Actor.Highlighted = true;
        GetComponent<Squirrel>().MountSwing();
    }

    protected override void OnClickInRange() {
        if (!Actor.Highlighted)
            return;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDestroy() {
        // Drops the listener if the component goes away before the dialog ends.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.State.CurrentDialog)
            return;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;
        Actor.State.SetString("startedCleaning", System.DateTime.Now.ToBinary().ToString());
        args.ssr.Add(Actor.State, false);
        GetComponent<Squirrel>().DismountSwing();
        Lornevel.Story.Actor swingset = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Swingset);
        if (swingset != null)
            swingset.ActorInstance.gameObject.GetComponent<SquirrelSwingset>().PlayIdleAnim(true);
        GetComponent<NPCController>().WalkTo(UnityEngine.GameObject.Find("MickyCleanSeatNav").transform.position);
    }

    private void OnStoppedMoving() {
        UnityEngine.Transform seatNav = UnityEngine.GameObject.Find("MickyCleanSeatNav").transform;
        this.transform.position = seatNav.position;
        this.transform.rotation = seatNav.rotation;
        Actor.ForceLoaderCheck();
    }
}
