/*
 * Lycia waits for the Zola tablet and the flux capacitor. A BackpackItemTarget, recreated whenever
 * she is not busy, lets items be used on her. Using an item makes her busy and starts the combine
 * dialog if both are held, or else a feedback dialog. When the click or feedback dialog ends she
 * is free again; when the combine dialog ends, both items are swapped for the hacking device, its
 * quest condition completes and the loader is rechecked.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WaitingForFluxCapacitor : StoryBehaviour {

    /// <summary>
    /// The combine dialog requires every item in this array to be in the backpack, and each one is
    /// removed when that dialog ends.
    /// </summary>
    private static readonly ActorId[] _items = { ActorId.TabletZola, ActorId.FluxCapacitor };

    private BackpackItemTarget _target;

    private bool _busy { get; set; }

    protected override void DoInit() {
        SetBusy(false);
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy() {
        // Removes the target component this behaviour added, so it does not outlive the behaviour.
        if(_target != null)
            Destroy(_target);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Busy removes the target so no item can be used during a dialog; not busy creates one only if
    /// none exists, so repeated calls never stack targets.
    /// </summary>
    void SetBusy(bool value) {
        _busy = value;
        if(_busy && _target != null) {
            Destroy(_target);
            _target = null;
        }

        if(!_busy && _target == null) {
            CreateTarget();
        }
    }

    void CreateTarget() {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        // The target is anchored at the actor's use icon and accepts only the two items above.
        _target.Init(Info.UseIconAnchor, _items);
    }



    void OnDialogFinished(Lornevel.Story.DialogMessageArgs args) {
        if(args.dialog == DialogNames.PA1_LyciaOnClickTabletZola || args.dialog == DialogNames.PA1_LyciaFeedbackTabletZola) {
            SetBusy(false);
        }
        else if(args.dialog == DialogNames.PA1_LyciaUseIconTabletZola) {
            foreach(var id in _items) {
                var actor = GameController.Story.BackPack.GetFirstActorByObjectId(id);
                // Every removal, the new device and the quest condition share the dialog's save
                // request.
                GameController.Story.BackPack.Remove(actor.Id, args.ssr);
            }
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.HackingDevice).AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            GameController.Story.QuestMan.CompleteCondition(QuestId.PA1_MakeHackingDevice, QuestConditions.PA1_MakeHackingDevice.MadeHackingDevice, args.ssr);
            Actor.ForceLoaderCheck();
        }
    }

    void OnItemPicked(ItemPickedParams ipp) {
        // Setting busy first hides the target while either dialog runs; one of the two dialog
        // endings above clears the flag or rechecks the loader.
        SetBusy(true);
        if(GameController.Story.BackPack.ContainsActorsByObjectId(_items)) {
            GameController.Story.StartDialog(DialogNames.PA1_LyciaUseIconTabletZola);
        }
        else {
            GameController.Story.StartDialog(DialogNames.PA1_LyciaFeedbackTabletZola);
        }

    }

    protected override void OnClickInRange() {
        base.OnClickInRange();
        // Clicking does not set busy, and ending this dialog calls SetBusy(false), which only
        // creates a target if none is left.
        GameController.Story.StartDialog(DialogNames.PA1_LyciaOnClickTabletZola);
    }
}
