/*
 * Extends the Monocle charger behaviour to react to a color key being handed over: the picked key
 * decides which dialog plays. When that dialog ends, the key is removed from the backpack. Keys
 * one to three lead to feedback dialogs. Key four leads to the use dialog, which also gives the
 * mathematical formula, completes the color-key condition and forces a loader check. The picked
 * key and the chosen dialog are kept in fields between the pick and the end of the dialog.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Monocle_WaitingForColorKey : DSB_Monocle_NoElectronicsCharger
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        // Get given color key from backpack.
        _givenColorKey = ipp.pickedItem;

        // Find the dialog to start.
        string colorKeyId = _givenColorKey.Id;
        // The handler unsubscribes itself only when the ending dialog equals _usedDialog.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogColorKeyFinished);

        if (colorKeyId == InstanceIds.ColorKeyOne)
        {
            _usedDialog = DialogNames.AA4_MonocleFeedbackColorKeyOne;
        }
        else if (colorKeyId == InstanceIds.ColorKeyTwo)
        {
            _usedDialog = DialogNames.AA4_MonocleFeedbackColorKeyTwo;
        }
        else if (colorKeyId == InstanceIds.ColorKeyThree)
        {
            _usedDialog = DialogNames.AA4_MonocleFeedbackColorKeyThree;
        }
        else if (colorKeyId == InstanceIds.ColorKeyFour)
        {
            _usedDialog = DialogNames.AA4_MonocleUseIconColorKey;
        }

        // Example: handing over ColorKeyTwo plays the key-two feedback dialog. When it ends, that
        // key leaves the backpack but no formula is given.
        GameController.Story.DialogMan.StartDialog(_usedDialog);
    }

    void OnDialogColorKeyFinished(DialogMessageArgs args)
    {
        // On dialog color key finished
        if (_usedDialog == args.dialog)
        {
            // Remove color key from backpack
            GameController.Story.BackPack.Remove(_givenColorKey.Id, args.ssr);
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogColorKeyFinished);

            // Only the use dialog moves the story on; feedback dialogs stop after the key is
            // removed.
            if (args.dialog == DialogNames.AA4_MonocleUseIconColorKey)
            {
                var givenActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MathematicalFormula);
                givenActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
                // The formula and the condition use the same save request as the key removal.
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA4_FindColorKeyMonocle, QuestConditions.AA4_FindColorKeyMonocle.ColorKey, args.ssr);
                Actor.ForceLoaderCheck();
            }
        }
    }

    /// <summary>
    /// Set when an item is picked and read when the dialog ends, to know which key to remove.
    /// </summary>
    Lornevel.Story.Actor _givenColorKey;
    string _usedDialog;
}
