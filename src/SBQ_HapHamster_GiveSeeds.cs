/*
 * Gives the player five copies of the SeedPea actor through one of two routes: a purchase of that
 * actor's object, or trading a Pie picked from the backpack. A click plays the actor's current
 * dialog, and the node it ends on decides the route. Ending nodes 15 or 16 start a coroutine that
 * waits for the purchase and then saves the seeds. Ending nodes 17 or 18 store a flag, and once
 * that is saved a backpack item target for the Pie appears. Picking the Pie plays a second dialog,
 * and the Pie removal and the seeds go into that dialog's save request.
 */
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;

public class SBQ_HapHamster_GiveSeeds : StoryBehaviour
{
    /// <summary>
    /// Bool key in the QA2_HapRadijs dialog state. Once it is true, the Pie target is created both
    /// on init and after the flag's own save.
    /// </summary>
    private static readonly string ChoosePie = "choosepie";
    private static readonly ActorId UseIconItem = ActorId.Pie;
    private static readonly ActorId ItemToGive = ActorId.SeedPea;

    /// <summary>
    /// If the dialog ends on one of these nodes, the seed purchase starts.
    /// </summary>
    private static readonly List<int> kwetonsForSeedsEndNodes = new List<int>
    {
        15, 16
    };

    /// <summary>
    /// If the dialog ends on one of these nodes, the ChoosePie flag is set instead of buying.
    /// </summary>
    private static readonly List<int> choosePieEndNodes = new List<int>
    {
        17, 18
    };

    private static readonly int AmountOfItemsToGive = 5;

    /// <summary>
    /// Exists only while ChoosePie is set and nothing has been handed over yet.
    /// </summary>
    private BackpackItemTarget target;
    /// <summary>
    /// Template for every handout, because each seed is a duplicate of this actor. When it is null,
    /// a successful purchase gives nothing.
    /// </summary>
    private Actor actor;
    /// <summary>
    /// Holds the picked id until the follow-up dialog ends, which is when the removal happens.
    /// </summary>
    private string pickedItem;

    protected override void DoInit()
    {
        // The actor is highlighted only until QA2_HapRadijs has been finished once.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HapRadijs))
            Actor.Highlighted = true;

        actor = GameController.Story.ActorMan.FindActorByObjectId(ItemToGive);
        CreateTargetIfNeeded();
    }

    /// <summary>
    /// The null check stops a second component being added when both init and the save callback
    /// reach this method.
    /// </summary>
    private void CreateTargetIfNeeded()
    {
        if (!GameController.Story.DialogMan.GetDialogState(DialogNames.QA2_HapRadijs).GetBool(ChoosePie))
            return;

        if (target != null)
            return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, UseIconItem);
    }

    protected override void OnClickInRange()
    {
        // The listener is registered just before the dialog starts and removed in the handler, so
        // each click handles one DialogEnded message.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;

        if (kwetonsForSeedsEndNodes.IndexOf(args.node) != -1)
            StartCoroutine(GiveSeeds());

        // Check if we need to start the pie item target
        if (choosePieEndNodes.IndexOf(args.node) != -1)
        {
            // The flag goes into the ended dialog's state and into the same save request. The
            // target is created only in the callback, after the save runs.
            StoryState state = GameController.Story.DialogMan.GetDialogState(args.dialog);
            state.SetBool(ChoosePie, true);
            args.ssr.Add(state);
            args.ssr.AddCallback((StateSaveRequest result) => CreateTargetIfNeeded());
        }
    }
    
    /// <summary>
    /// Polls once per frame until the purchase reports completion, then passes on its result.
    /// </summary>
    private IEnumerator GiveSeeds() // Unity Ienumerator
    {
        Purchase purchase = Purchase.PurchaseGameObject(actor.State.ObjectId);

        while (!purchase.IsCompleted)
            yield return null;

        OnPurchaseCompleted(purchase.Result);
    }

    private void OnPurchaseCompleted(PurchaseResult result)
    {
        switch (result)
        {
            case PurchaseResult.Success:
                OnPurchaseResultSuccess();
                MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
                break;
            // Any result other than Success shows a generic message, and no seeds are given.
            default:
                MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
                break;
        }
    }

    private void OnPurchaseResultSuccess()
    {
        if (actor == null)
            return;

        // The purchase route has no dialog request, so it builds and executes its own.
        StateSaveRequest ssr = new StateSaveRequest();
        GiveItems(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Queues five duplicates into the caller's request without executing it.
    /// OnPurchaseResultSuccess executes its own request, while the Pie route uses the dialog's
    /// request.
    /// </summary>
    private void GiveItems(StateSaveRequest ssr)
    {
        for (int i = 0; i < AmountOfItemsToGive; i++)
        {
            Actor giveActor = GameController.Story.ActorMan.CreateDuplicate(actor.Id, string.Empty, string.Empty, string.Empty);
            giveActor.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            giveActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }

        // After the save, the Pie target is removed and the loader is re-checked. The loader's
        // ActiveInStory is false once the backpack holds SeedPea.
        ssr.AddCallback((StateSaveRequest result) =>
        {
            if (target != null)
                Destroy(target);

            Actor.ForceLoaderCheck();
        });
    }

    /// <summary>
    /// Called with the item picked on the target. The target is destroyed at once, so the item
    /// cannot be picked twice.
    /// </summary>
    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        pickedItem = pickedParams.pickedItem.Id;
        Destroy(target);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.QA2_HapHamsterUseIconPie);
    }

    private void OnItemPickedDialogFinished(DialogMessageArgs args)
    {
        // Endings of other dialogs are ignored, and the listener stays registered until this
        // dialog ends.
        if (args.dialog != DialogNames.QA2_HapHamsterUseIconPie)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
        // The Pie removal and the new seeds share args.ssr, so they are saved together.
        GameController.Story.BackPack.Remove(pickedItem, args.ssr);
        GiveItems(args.ssr);
    }
}
