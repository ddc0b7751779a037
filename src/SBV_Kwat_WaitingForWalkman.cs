/*
 * Handles the walkman being used on Kwat. A picked item with ElectronicCharge above zero counts as
 * charged. Both the inspection flags go into the caller's save request, and the matching dialog
 * starts. Only on the charged path does a listener wait for that dialog to end; it then copies the
 * AudioTape actor, tags the copy with the first tape key, adds it to the backpack and forces a
 * loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Kwat_WaitingForWalkman : DefaultStoryBehaviour
{
    /// <summary>
    /// Shared with SBV_Kwat_WaitingForListen, which compares played playlists against this same
    /// key.
    /// </summary>
    public static readonly string FirstArasTape = "ArasCrashBlackBox0";

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Also removes the listener if the object is destroyed before the charged dialog ends.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnChargedDialogFinished);
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        // A charge of exactly 0 counts as uncharged, and any positive charge such as 0.1 counts as
        // charged.
        bool charged = ipp.pickedItem.State.ElectronicCharge > 0f;

        Actor.State.SetBool("inspectedwalkman", true);
        Actor.State.SetBool("walkmanchargedoninspection", charged);
        // The flags are added to the request passed in, so they are saved together with the item
        // pick.
        ssr.Add(Actor.State, false);

        GameController.Story.StartDialog(charged ? DialogNames.VA3_KwatUseIconWelOpgeladen : DialogNames.VA3_KwatUseIconNietOpgeladen);

        // An uncharged walkman only sets the flags; the loader then stays put because its charged
        // flag is false.
        if (!charged) return;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnChargedDialogFinished);
    }

    private void OnChargedDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.VA3_KwatUseIconWelOpgeladen) return;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnChargedDialogFinished);

        var actorMan = GameController.Story.ActorMan;

        Actor audioTape = actorMan.FindActorByObjectId(ActorId.AudioTape);
        // A new actor is created from the existing tape actor, and only its AltLocaKey is changed.
        Actor newAudioTape = actorMan.CreateNewActor(audioTape);
        newAudioTape.State.AltLocaKey = FirstArasTape;
        newAudioTape.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

        Actor.ForceLoaderCheck();
    }
}
