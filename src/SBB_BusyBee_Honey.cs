/*
 * Lets the player hand three flowers (Lilly, Rose, Tulip) and an empty honey pot to the busy bee,
 * one at a time. Each handed item leaves the backpack and sets a true flag in the bee's state,
 * keyed by the item's ActorId name, so rebuilding the list later skips items already given. After
 * each save, the use icon is rebuilt with the remaining items. Once none remain, a closing dialog
 * plays, and when it ends the honey pot is added to the backpack and the loader is re-checked.
 * Clicking in range replays the current dialog.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine;

public class SBB_BusyBee_Honey : StoryBehaviour
{
    private BackpackItemTarget target;
    /// <summary>
    /// Items the bee still accepts, rebuilt from the state flags by AddUseIcon and shrunk by
    /// OnItemPicked.
    /// </summary>
    private readonly List<ActorId> useableObjects = new List<ActorId>();

    protected override void DoInit()
    {
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        // Cleared first so a rebuild after a pick does not keep stale or duplicate entries.
        useableObjects.Clear();
        if (!Actor.State.GetBool(ActorId.Lilly.ToString())) { useableObjects.Add(ActorId.Lilly); }
        if (!Actor.State.GetBool(ActorId.Rose.ToString())) { useableObjects.Add(ActorId.Rose); }
        if (!Actor.State.GetBool(ActorId.Tulip.ToString())) { useableObjects.Add(ActorId.Tulip); }
        if (!Actor.State.GetBool(ActorId.EmptyHoneyPot.ToString())) { useableObjects.Add(ActorId.EmptyHoneyPot); }

        // A new target component is added on every rebuild; OnItemPicked destroys the previous one
        // before the callback calls this again.
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, useableObjects.ToArray());
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Removed before the save so the callback's count check sees what is left: after the third
        // of four items the count is 1 and the icon is rebuilt; after the fourth it is 0 and the
        // closing dialog starts.
        useableObjects.Remove(ipp.pickedItem.ActorId);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        Actor.State.SetBool(ipp.pickedItem.ActorId.ToString(), true);
        ipp.ssr.Add(Actor.State);

        ipp.ssr.AddCallback(result =>
                                    {
                                        if (useableObjects.Count <= 0)
                                        {
                                            GameController.Story.DialogMan.StartDialog(DialogNames.BA5_BezigeBijtjesHoningDone);
                                            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
                                        }
                                        else
                                        {
                                            AddUseIcon();
                                        }
                                    });
        // Runs at once, before the save callback, so the old target is gone by the time AddUseIcon
        // adds a fresh one.
        Destroy(target);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // DialogEnded fires for every dialog, so only the closing honey dialog continues past
        // here.
        if (args.dialog != DialogNames.BA5_BezigeBijtjesHoningDone) { return; }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        var honeypot = GameController.Story.ActorMan.FindActorByObjectId(ActorId.HoneyPot);
        honeypot.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
        // Re-checked after the save; the loader turns inactive once the honey pot is in the
        // backpack.
        args.ssr.AddCallback(result => Actor.ForceLoaderCheck());
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
}
