/*
 * Jacuzzi behaviour while empty. A backpack target accepts the watering can, and each use with
 * charges left spends one charge, raises the water level, refreshes the visual and adds both
 * states to the pick's save request. When the jacuzzi is full, it starts the refilled dialog and
 * completes the refill quest condition when that dialog ends, through a DialogEnded listener.
 * Otherwise it recreates the target and plays the water feedback dialog.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Jacuzzi_Empty : JacuzziStoryBehaviour
{
    public static readonly string[] wateringCanOneliners = new[]
    {
        "NoWaterInCan0",
        "NoWaterInCan1",
        "NoWaterInCan2"
    };

    private BackpackItemTarget target;
    private Playlist<string> noCanDo;

    protected override void DoInit()
    {
        base.DoInit();
        // The playlist is built from the three no-water oneliner keys, and Next() supplies the
        // line to speak.
        noCanDo = new Playlist<string>(wateringCanOneliners);

        CreateIconIfNeeded();
    }

    private void OnDestroy()
    {
        // The listener added once the jacuzzi is full is removed only here.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void CreateIconIfNeeded()
    {
        // The null check stops a second target component from being added while one exists.
        if (target == null)
        {
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.showIconDistance = Info.interactionDistance;
            target.Init(Info.UseIconAnchor, ActorId.WateringCan);
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Actor wateringCan = ipp.pickedItem;
        // Charges are kept as a number on the can's state and cast to int.
        int charges = (int)wateringCan.State.GetNumber("charges");

        if (charges == 0)
        {
            PlayerOneliners.SpeakOneliner(noCanDo.Next());
            return;
        }

        PlayerOneliners.SpeakOneliner(noCanDo.Next());
        wateringCan.State.SetNumber("charges", charges - 1);
        // The can's reduced charge is saved through the same save request as the pick.
        ipp.ssr.Add(wateringCan.State, false);

        PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan);

        Destroy(target);
        // Setting the field to null after Destroy lets CreateIconIfNeeded build a fresh target
        // later.
        target = null;

        // WaterLevel must rise before IsFull is checked below, so the last fill is counted.
        ++WaterLevel;

        UpdateVisually();

        ipp.ssr.Add(Actor.State, false);

        DialogManager dialMan = GameController.Story.DialogMan;

        if (IsFull)
        {
            // The listener is added before the dialog starts, so its end is not missed.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            dialMan.StartDialog(DialogNames.VA3_SiboldJacuzziOpgevuld);
            return;
        }

        CreateIconIfNeeded();

        dialMan.StartDialog(DialogNames.VA3_SiboldFeedbackWater);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA3_SiboldJacuzziOpgevuld)
        {
            // The completion goes into the dialog's own save request, args.ssr.
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_RefillJacuzzi, QuestConditions.VA3_RefillJacuzzi.RefilledJacuzzi, args.ssr);
        }
    }
}
