/*
 * Hands an actor's instrument and, optionally, a present to the player once its dialog has flagged
 * them. The two bool flags live in the named dialog's saved state, while ActuallyGave* record
 * whether the items really reached the backpack. Init copies the stored flags into ActuallyGave*,
 * so items given before a reload are not given again. GiveItemsIfNeeded gives an item only where
 * its stored flag is set but not yet acted on, then adds the dialog state to the save request and
 * sends UpdateState to the other components on this object.
 */
using Lornevel.Story;
using UnityEngine;

public class Act3_InstrumentAndPresentGiver : MonoBehaviour
{
    public static readonly string GaveInstrumentStateName = "gaveinstrument";
    public static readonly string GavePresentStateName = "gavepresent";
    
    private DialogState giveItemsDialog;
    public string presentListEntryName;
    /// <summary>
    /// ActorId values are kept as ints, and myPresent holds -1 when the actor has no present.
    /// </summary>
    private int myInstrument;
    private int myPresent;

    public bool GaveInstrumentState
    {
        get { return giveItemsDialog.GetBool(GaveInstrumentStateName); }
        set { giveItemsDialog.SetBool(GaveInstrumentStateName, value); }
    }

    public bool GavePresentState
    {
        get { return giveItemsDialog.GetBool(GavePresentStateName); }
        set { giveItemsDialog.SetBool(GavePresentStateName, value); }
    }

    public bool ActuallyGaveInstrument { get; private set; }
    public bool ActuallyGavePresent { get; private set; }

    public void Init(string dialogName, ActorId instrument)
    {
        // Setting -1 makes GiveItemsIfNeeded skip the present entirely for actors set up with this
        // overload.
        myPresent = -1;
        myInstrument = (int)instrument;
        giveItemsDialog = GameController.Story.DialogMan.GetDialogState(dialogName);
        if (giveItemsDialog == null)
        {
            Debug.LogError("Dialog state '"+dialogName+"' not found");
        }
        
        ActuallyGaveInstrument = GaveInstrumentState;
        ActuallyGavePresent = GavePresentState;
    }

    public void Init(string dialogName, string presentListEntry, ActorId instrument, ActorId present)
    {
        presentListEntryName = presentListEntry;
        myInstrument = (int)instrument;
        myPresent = (int)present;
        giveItemsDialog = GameController.Story.DialogMan.GetDialogState(dialogName);

        ActuallyGaveInstrument = GaveInstrumentState;
        ActuallyGavePresent = GavePresentState;
    }

    public void GiveItemsIfNeeded(StateSaveRequest ssr)
    {
        var am = GameController.Story.ActorMan;
        // For example, with GavePresentState true, ActuallyGavePresent false and a present set,
        // the present is given. On a second call ActuallyGavePresent is already true, so nothing
        // is given twice.
        bool giveItemAndPresent = GavePresentState && !ActuallyGavePresent && myPresent!=-1;
        bool giveInstrument = GaveInstrumentState && !ActuallyGaveInstrument;
        
        if (giveInstrument)
        {
            var instrument = am.FindActorByObjectId(myInstrument);
            instrument.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew); 
            ActuallyGaveInstrument = true;
        }
        if (giveItemAndPresent)
        {
            var toiletRoll = am.FindActorByObjectId(myPresent);
            // The backpack receives a new actor created from the looked-up one. The present's
            // entry is then ensured on the gift list actor's checklist.
            var giftItem = am.CreateNewActor(toiletRoll);
            giftItem.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
            ActuallyGavePresent = true;

            var giftList = am.FindActorByObjectId(ActorId.A3DragonGiftList);
            ActorState.EnsureItemOnChecklist(giftList, presentListEntryName, ssr);
        }
        // The dialog state is added to the save request on every call, whether or not anything was
        // given.
        ssr.Add(giveItemsDialog);
        // Unity's SendMessage calls UpdateState on every component of this GameObject that defines
        // it, which is how the owning behaviour refreshes. DontRequireReceiver avoids an error
        // when no component does.
        SendMessage("UpdateState", SendMessageOptions.DontRequireReceiver);
    }
}
