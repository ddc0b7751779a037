/*
 * Moves Kwicky between the swing and the cleaning spot as dialogs end. BA3_MEnKHulp takes it,
 * after five seconds, off the swing and toward the object KwickyCleanWaklto; BA3_MEnKMissieDone
 * sends it, after one second, to KwickyNotBlocking. OnStoppedMoving then picks the pose: while
 * cleaning is not done it snaps onto the cleaning spot and fires the Cleaning trigger, otherwise
 * it mounts the swing. Whether cleaning is done comes from
 * SBB_Micky_CleaningCouch_Loader.DoneCleaning, which reads Micky's saved state.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Kwicky_HelpCleaning : StoryBehaviour {
    private const string KwickyCleanWalkTo = "KwickyCleanWaklto";
    private const string KwickyNotBlocking = "KwickyNotBlocking";

    public SBB_Kwicky_HelpCleaning() {
    }

    private void OnEnable() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }

    private void OnDisable() {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }

    protected override void DoInit() {
        actorOneliners.enabled = true;
        // The loader gives KwickyNotBlocking as spawn point only when its ActiveInStory is false,
        // so in that case Kwicky starts on the swing.
        if (!(Actor.State.SpawnPoint == "KwickyNotBlocking"))
            return;
        GetComponent<Squirrel>().MountSwing();
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog == DialogNames.BA3_MEnKHulp)
            this.StartCoroutine(GotoClean());
        // Not an else: each dialog name is tested on its own.
        if (args.dialog != DialogNames.BA3_MEnKMissieDone)
            return;
        this.StartCoroutine(GotoSwing());
    }

    private System.Collections.IEnumerator GotoSwing() {
        yield return new UnityEngine.WaitForSeconds(1f);
        controller.WalkTo(UnityEngine.GameObject.Find("KwickyNotBlocking").transform.position);
    }

    private System.Collections.IEnumerator GotoClean() {
        yield return new UnityEngine.WaitForSeconds(5f);
        GetComponent<Squirrel>().DismountSwing();
        UnityEngine.GameObject kwickyWalkTo = UnityEngine.GameObject.Find("KwickyCleanWaklto");
        if (kwickyWalkTo != null)
            controller.WalkTo(kwickyWalkTo.transform.position);
        else
            UnityEngine.Debug.LogErrorFormat("Gameobject {0} was not found in {1}", "KwickyCleanWaklto", UnityEngine.SceneManagement.SceneManager.GetActiveScene());
        // The swingset goes idle whether or not the walk target was found; a missing swingset
        // actor just ends the coroutine.
        Lornevel.Story.Actor swingset = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Swingset);
        if (swingset == null)
            yield break;
        swingset.ActorInstance.gameObject.GetComponent<SquirrelSwingset>().PlayIdleAnim(true);
    }

    private void OnStoppedMoving() {
        // While on the swing any stop is ignored, so a stop after mounting does not pull Kwicky
        // back to the cleaning spot.
        if (GetComponent<Squirrel>().IsSwinging)
            return;
        if (!SBB_Micky_CleaningCouch_Loader.DoneCleaning) {
            UnityEngine.GameObject kwickyWalkTo = UnityEngine.GameObject.Find("KwickyCleanWaklto");
            transform.position = kwickyWalkTo.transform.position;
            transform.rotation = kwickyWalkTo.transform.rotation;
            GetComponent<UnityEngine.Animator>().SetTrigger("Cleaning");
        }
        else
            GetComponent<Squirrel>().MountSwing();
    }
}
