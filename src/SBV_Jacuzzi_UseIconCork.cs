/*
 * Lets the player use the Cork item on the jacuzzi. Init ensures there is a BackpackItemTarget for
 * the Cork at the use-icon anchor. Picking the item destroys that target and starts the
 * VA3_SiboldFeedbackWater dialog. When that dialog ends, the cork leaves the backpack,
 * InsertedCork is set, and a loader check is queued on the dialog's save request.
 */
using Lornevel.Story;
using Lornevel;
using UnityEngine;

public class SBV_Jacuzzi_UseIconCork : JacuzziStoryBehaviour
{
    BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTarget();
        base.DoInit();
    }

    void CreateTarget()
    {
        target = GetComponent<BackpackItemTarget>();
        // Reuses a target that already exists, so running init again does not add a second
        // component.
        if (target != null) return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        // The icon appears within the actor's own interaction distance.
        target.showIconDistance = Info.interactionDistance;
        target.Init(Info.UseIconAnchor, ActorId.Cork);
    }

    void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);
        // The listener lives only while the feedback dialog runs and is removed as soon as that
        // dialog ends.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA3_SiboldFeedbackWater);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.VA3_SiboldFeedbackWater) return;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        BackPack bp = GameController.Story.BackPack;
        Actor cork = bp.GetFirstActorByObjectId(ActorId.Cork);
        // The removal joins the dialog's own save request, so it is saved together with whatever
        // that dialog writes.
        bp.Remove(cork.Id, args.ssr);

        InsertedCork = true;

        // The loader check is deferred to the request's callback instead of running immediately.
        args.ssr.AddCallback(r =>
        {
            Actor.ForceLoaderCheck();
         });
    }

}
