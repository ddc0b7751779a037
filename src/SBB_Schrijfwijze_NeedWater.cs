/*
 * Waits for a WaterBucket drop after the soap has been given. The drop destroys the target, keeps
 * the pick parameters and plays BA3_SchrijfwijzeUseIconVolleEmmer. When that dialog ends, the
 * picked bucket and the soap are removed and the couch is set to the Cleaning stage on the same
 * save request. OnCouchStateSet is queued on that request; it refreshes the couch when it runs
 * SBBAct3SpybondCouch and asks for a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_NeedWater : StoryBehaviour
{
    private BackpackItemTarget target;
    /// <summary>
    /// Kept from the drop, so the dialog-end handler removes the exact bucket instance that was
    /// picked.
    /// </summary>
    private ItemPickedParams ipp;

    protected override void DoInit()
    {
        CreateTarget();
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 10.0f;
        target.Init(Info.UseIconAnchor, ActorId.WaterBucket);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);
        ipp = pickedParams;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending leave the listener in place.
        if (args.dialog != DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        BackPack bp = GameController.Story.BackPack;
        ActorManager am = GameController.Story.ActorMan;

        // Removals and the couch state share the dialog's save request, which later runs
        // OnCouchStateSet.
        bp.Remove(ipp.pickedItem.Id, args.ssr);
        bp.Remove(InstanceIds.WinterSoap, args.ssr);

        Actor couch = am.GetActorByStateId(InstanceIds.SpybondCouch);
        couch.State.SetString("cleaningstate", SpybondCouch.CleaningStage.Cleaning.ToString());
        args.ssr.Add(couch.State, false);
        args.ssr.AddCallback(OnCouchStateSet);
    }

    private void OnCouchStateSet(StateSaveRequest obj)
    {
        Actor couch = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SpybondCouch);
        // Refresh happens only when the couch runs that behaviour; the loader check runs either
        // way.
        if (couch.State.CurrentBehaviour == "SBBAct3SpybondCouch")
        {
            couch.ActorInstance.GetComponent<SBBAct3SpybondCouch>().UpdateCouchState();
        }
        Actor.ForceLoaderCheck();
    }
}
