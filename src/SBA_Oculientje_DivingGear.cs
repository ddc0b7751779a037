/*
 * Lets the player hand diving gear to Oculientje. While idle, a BackpackItemTarget accepts the
 * four gear ids, and picking an item counts which of them are in the backpack to choose a feedback
 * dialog. The _busy flag blocks clicks and removes the target while a dialog runs. The DialogEnded
 * listener, registered while the component is enabled, either finishes the hand-over or restores
 * the idle state. Finishing removes the two Speurneus items, completes the FoundGear condition in
 * the same save request, and queues a loader check on that request.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBA_Oculientje_DivingGear : StoryBehaviour
{
    /// <summary>
    /// Every item id the target accepts; how many of these the backpack holds chooses the feedback
    /// dialog.
    /// </summary>
    private static readonly ActorId[] neededGear = new ActorId[]
    {
        ActorId.BreathingBubblerAvatar, ActorId.BreathingBubblerSpeurneus,
        ActorId.WaterjetShoes, ActorId.WaterjetShoesSpeurneus
    };

    private BackpackItemTarget _target;
    /// <summary>
    /// True while a dialog started here is running; clicks are ignored and no item target exists.
    /// </summary>
    private bool _busy;

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit()
    {
        Actor.Highlighted = false;
        SetBusy(false);
    }

    /// <summary>
    /// Busy destroys the item target and idle creates it, so the target exists only while idle.
    /// </summary>
    protected void SetBusy(bool value)
    {
        _busy = value;
        // The null check lets SetBusy(true) run before any target was created.
        if (_busy && _target != null) Destroy(_target);
        if (!_busy) CreateTarget();
    }

    /// <summary>
    /// An existing BackpackItemTarget is reused, so repeated calls never add a second one; only a
    /// newly added target is configured.
    /// </summary>
    private void CreateTarget()
    {
        _target = GetComponent<BackpackItemTarget>();
        if (_target != null)
            return;
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, neededGear);
    }

    protected override void OnClickInRange()
    {
        if (!_busy)
        {
            SetBusy(true);
            GameController.Story.DialogMan.StartDialog(DialogNames.AA1_OculientjeOnClickUnderwaterGear);
        }
    }

    /// <summary>
    /// Only the use-icon dialog completes the hand-over; any other dialog ending, including the
    /// feedback and click dialogs, returns to idle.
    /// </summary>
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA1_OculientjeUseIconUnderwaterGear)
        {
            ExecuteItemPickedActions(args.ssr);
            // The loader check is attached to the save request so it runs with the removed gear
            // and completed condition.
            args.ssr.AddCallback(request => { Actor.ForceLoaderCheck(); });
        }
        else
        {
            SetBusy(false);
        }
    }

    /// <summary>
    /// Counts the gear ids present. For example, three of the four found gives 3 and the
    /// three-piece feedback. Any count outside 1 to 3 plays the use-icon dialog, which
    /// OnDialogFinished turns into the completed hand-over.
    /// </summary>
    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        SetBusy(true);
        int countAvailableGear = 0;

        int countNeededGear = neededGear.Length;
        for (int i = 0; i < countNeededGear; i++)
            if (GameController.Story.BackPack.ContainsActorByObjectId(neededGear[i]))
                countAvailableGear++;

        string dialogName;
        switch (countAvailableGear)
        {
            case 1:
                dialogName = DialogNames.AA1_OculientjeFeedbackOneUnderwaterGear;
                break;
            case 2:
                dialogName = DialogNames.AA1_OculientjeFeedbackTwoUnderwaterGear;
                break;
            case 3:
                dialogName = DialogNames.AA1_OculientjeFeedbackThreeUnderwaterGear;
                break;
            default:
                dialogName = DialogNames.AA1_OculientjeUseIconUnderwaterGear;
                break;
        }

        GameController.Story.DialogMan.StartDialog(dialogName);
    }

    private void ExecuteItemPickedActions(StateSaveRequest ssr)
    {
        RemoveSpeurneusGear(ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_FindUnderwaterGear,
            QuestConditions.AA1_FindUnderwaterGear.FoundGear, ssr);
    }

    /// <summary>
    /// Removes one actor of each Speurneus gear id, skipping ids with no actor in the backpack; the
    /// avatar's own gear stays.
    /// </summary>
    private void RemoveSpeurneusGear(StateSaveRequest ssr)
    {
        ActorId[] actorIdsToRemove = new ActorId[]
            {ActorId.BreathingBubblerSpeurneus, ActorId.WaterjetShoesSpeurneus};
        var backpack = GameController.Story.BackPack;

        int countToRemove = actorIdsToRemove.Length;
        for (int i = 0; i < countToRemove; i++)
        {
            backpack.ContainsActorByObjectId(actorIdsToRemove[i]);
            var actorsToRemove = backpack.GetActorsWithObjectId(actorIdsToRemove[i]).ToArray();
            if (actorsToRemove.Length == 0)
                continue;
            backpack.Remove(actorsToRemove[0].Id, ssr);
        }
    }
}
