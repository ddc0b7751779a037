/*
 * Waits for WinterSoap to be dropped on the actor; the drop destroys the target and chooses a
 * dialog by whether a WaterBucket is in the backpack. Without a bucket,
 * BA3_SchrijfwijzeGeeftMissieWater plays and its end asks for a loader check. With a bucket,
 * BA3_SchrijfwijzeUseIconVolleEmmer plays. Its end removes the bucket and the soap, sets the couch
 * cleaning state and queues OnCouchStateSet on the dialog's save request. That callback refreshes
 * the couch if it runs SBBAct3SpybondCouch, then asks for a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_NeedSoap : StoryBehaviour
{
    private BackpackItemTarget target;
	/// <summary>
	/// The bucket found at drop time; it is read again when BA3_SchrijfwijzeUseIconVolleEmmer ends,
	/// and that dialog starts only when this value is non-null.
	/// </summary>
	private Actor waterBucket;
	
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
        target.Init(Info.UseIconAnchor, ActorId.WinterSoap);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);

		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		// The first WaterBucket in the backpack decides the branch; with none, the water mission
		// dialog plays instead.
		waterBucket = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.WaterBucket);
        if (waterBucket != null)
        {	
            GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer);
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SchrijfwijzeGeeftMissieWater);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_SchrijfwijzeGeeftMissieWater)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.ForceLoaderCheck();
        }

        // In this branch the listener is not removed.
        if (args.dialog == DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer)
        {
            BackPack bp = GameController.Story.BackPack;
            ActorManager am = GameController.Story.ActorMan;

            // The removals and the couch state all go on the dialog's save request, which later
            // runs OnCouchStateSet.
            bp.Remove(waterBucket.Id, args.ssr);
            bp.Remove(InstanceIds.WinterSoap, args.ssr);

            Actor couch = am.GetActorByStateId(InstanceIds.SpybondCouch);
            // The enum stage is stored by its name under the cleaningstate key.
            couch.State.SetString("cleaningstate", SpybondCouch.CleaningStage.Cleaning.ToString());
            args.ssr.Add(couch.State, false);
            args.ssr.AddCallback(OnCouchStateSet);
        }
    }

    private void OnCouchStateSet(StateSaveRequest obj)
    {
        Actor couch = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SpybondCouch);
        // UpdateCouchState is called only when the couch's current behaviour is
        // SBBAct3SpybondCouch; the loader check runs in either case.
        if (couch.State.CurrentBehaviour == "SBBAct3SpybondCouch")
        {
            couch.ActorInstance.GetComponent<SBBAct3SpybondCouch>().UpdateCouchState();
        }
        Actor.ForceLoaderCheck();
    }
}
