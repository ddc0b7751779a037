/*
 * Custom behaviour in which Madame Q takes a screwdriver from the backpack. A BackpackItemTarget
 * accepts either the wrong screwdriver or the time-machine screwdriver. Picking one destroys the
 * target, sets a busy flag that blocks the click dialog, and starts a dialog whose end is caught
 * by a DialogEnded listener. That listener removes the picked item from the backpack. For the
 * correct screwdriver it plays a cutscene, completes two quest conditions and reinitialises the
 * actor in the save callback. For the wrong one it recreates the target so the player can try
 * again.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_WantsToTakeALookAtTheScrewDriver : StoryBehaviour
{
    /// <summary>
    /// Recreated after each wrong pick, so it can be null between a pick and the end of its dialog.
    /// </summary>
    private BackpackItemTarget _target;
    /// <summary>
    /// Remembered so the item can be removed from the backpack when the dialog ends.
    /// </summary>
    private Actor _pickedItem;
    /// <summary>
    /// True from a pick until its dialog ends; suppresses the click dialog meanwhile.
    /// </summary>
    private bool _busy;

	protected override void DoInit ()
    {
        CreateTarget(); 
	}
    
    private void OnDestroy()
    {
        // Also removed here in case the object is destroyed while a pick's dialog is still
        // pending.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    
    private void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        // Accepts two item ids, the wrong screwdriver and the time-machine screwdriver, anchored
        // at the use-icon anchor.
        _target.Init(Info.UseIconAnchor, ActorId.WrongScrewdriver, ActorId.ScrewdriverTimeTravelMachine);
    }
    
    protected override void OnClickInRange()
    {
        if (!_busy)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.PA4_MQOnClickScrewdriver);
        }
    }
    
    private void OnItemPicked(ItemPickedParams ipp)
    {
        _busy = true;
        // Destroyed so no second item can be dropped on her while the dialog plays.
        Destroy(_target);
        _pickedItem = ipp.pickedItem;
        // Subscribed only while a pick's dialog is pending, and removed again when that dialog
        // ends.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        if(ipp.pickedItem.ActorId == ActorId.ScrewdriverTimeTravelMachine)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.PA4_MQUseIconScrewdriver);
        } else {
            GameController.Story.DialogMan.StartDialog(DialogNames.PA4_MQFeedbackScrewdriver);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending are ignored and leave the listener subscribed.
        if(args.dialog == DialogNames.PA4_MQUseIconScrewdriver || args.dialog == DialogNames.PA4_MQFeedbackScrewdriver)
        {
            _busy = false;
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            // The picked item is removed whichever screwdriver it was.
            GameController.Story.BackPack.Remove(_pickedItem.Id, args.ssr);

            if(args.dialog == DialogNames.PA4_MQUseIconScrewdriver)
            {
                var parameters = new CutscenePanelParams(){AssetBundleName = GlobalNames.PA4FightForTimeThermos};
                UIController.StartCutscene(parameters, null);
                GameController.Story.QuestMan.CompleteCondition(QuestId.PA4_FindScrewdriverTimeTravelMachine, QuestConditions.PA4_FindScrewdriverTimeTravelMachine.Found, args.ssr);
                GameController.Story.QuestMan.CompleteCondition(QuestId.PA4_DestroyTimeTravelMachine, QuestConditions.PA4_DestroyTimeTravelMachine.Destroyed, args.ssr);
                // Reinitialisation is deferred to the save request's callback instead of running
                // immediately.
                args.ssr.AddCallback((StateSaveRequest r) => {
                    Actor.ForceInitialize();
                });
            } else {
                // Only a wrong pick restores the target.
                CreateTarget();
            }
        }
    }
}
