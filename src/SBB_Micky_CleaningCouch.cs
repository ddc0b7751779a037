/*
 * Runs Micky's couch-cleaning stage, split by SBB_Micky_CleaningCouch_Loader.DoneCleaning, which
 * is read once in DoInit. Before the cleaning time is up, Micky only plays the Cleaning animation
 * with one-liners. Afterwards it sets the couch actor's saved cleaningstate to Clean, refreshes
 * the couch instance once the save finishes, and becomes clickable. A click completes the
 * BA3_CleanSeat condition and starts the dialog. The dialog's end sends Micky walking to
 * MickyNotBlocking, and the stop that follows nudges a nearby swingset and forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Micky_CleaningCouch : StoryBehaviour {
    private static readonly string WalktoNav = "MickyNotBlocking";
    /// <summary>
    /// Set when the walk back starts; it blocks further clicks and lets OnStoppedMoving act only
    /// for that walk.
    /// </summary>
    private bool walkingBack;
    private bool doneCleaning;

    public SBB_Micky_CleaningCouch() {
    }

    protected override void DoInit() {
        doneCleaning = SBB_Micky_CleaningCouch_Loader.DoneCleaning;
        if (!doneCleaning) {
            GetComponent<UnityEngine.Animator>().SetTrigger("Cleaning");
            GetComponent<ActorOneliners>().enabled = true;
        }
        else {
            Lornevel.Story.Actor actor = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.SpybondCouch);
            string cleaningState = actor.State.GetString("cleaningstate");
            // Writes and saves only when the stored stage differs, so a DoInit on an already clean
            // couch triggers no save.
            if (cleaningState != SpybondCouch.CleaningStage.Clean.ToString()) {
                actor.State.SetString("cleaningstate", SpybondCouch.CleaningStage.Clean.ToString());
                Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
                ssr.Add(actor.State, false);
                ssr.Execute(new System.Action<Lornevel.Story.StateSaveRequest>(OnCouchUpdated));
            }
            Actor.Highlighted = true;
        }
    }

    private void OnCouchUpdated(Lornevel.Story.StateSaveRequest obj) {
        this.StartCoroutine(DoUpdateCouchInstance());
    }

    private System.Collections.IEnumerator DoUpdateCouchInstance() {
        Lornevel.Story.Actor couch = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.SpybondCouch);
        // Waits frame by frame until the couch has a scene instance before touching its
        // components.
        while (couch.ActorInstance == null)
            yield return null;
        if (couch.State.CurrentBehaviour == "SBBAct3SpybondCouch")
            couch.ActorInstance.GetComponent<SBBAct3SpybondCouch>().UpdateCouchState();
    }

    protected override void OnClickInRange() {
        if (!doneCleaning || walkingBack)
            return;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
        // The condition goes into its own save request, executed right away instead of waiting for
        // the dialog's end.
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA3_CleanSeat, QuestConditions.BA3_CleanSeat.Cleandedseet, ssr);
        ssr.Execute();
        Actions.PressedButtonAction("CleanedSofa");
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.State.CurrentDialog)
            return;
        Actions.PressedButtonAction("HealthCoach");
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;
        controller.WalkTo(UnityEngine.GameObject.Find(SBB_Micky_CleaningCouch.WalktoNav).transform.position);
        walkingBack = true;
    }

    private void OnStoppedMoving() {
        if (!walkingBack)
            return;
        Lornevel.Story.Actor swingset = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Swingset);
        // Within 5 units the swingset animation plays, e.g. at 3.2 units apart it plays and at 6
        // it does not.
        if (swingset != null && UnityEngine.Vector3.Distance(swingset.ActorInstance.gameObject.transform.position, gameObject.transform.position) < 5.0)
            swingset.ActorInstance.gameObject.GetComponent<SquirrelSwingset>().PlaySwingsetAnimation(true);
        Actor.ForceLoaderCheck();
    }
}
