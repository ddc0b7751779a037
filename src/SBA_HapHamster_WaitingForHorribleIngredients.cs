/*
 * Lets the hamster take four ingredients from the backpack and turn them into the horrible potion.
 * A backpack target offers the ingredients whenever the behaviour is not busy. Clicking, or
 * picking an item, sets busy, which destroys the target, and then starts a dialog. A dialog-ended
 * listener clears busy again, except in the path where the ingredients are used. In that path the
 * ingredients are removed, the potion is added, the quest condition is completed, and the actor's
 * loader is checked once the save request runs.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_HapHamster_WaitingForHorribleIngredients : StoryBehaviour
{
    BackpackItemTarget _target;
    /// <summary>
    /// All four must be in the backpack before the potion can be made, and one of each is spent
    /// when it is.
    /// </summary>
    static readonly ActorId[] ingredients =
{
        ActorId.CrateLimes,
        ActorId.CrateRaspberries,
        ActorId.RainbowLemonade,
        ActorId.ChocolateIcecream,
    };
    /// <summary>
    /// While true, no backpack target exists and clicks are ignored, so only one dialog at a time
    /// is driven from here.
    /// </summary>
    bool Busy { get; set; }

    protected override void DoInit()
    {
        SetBusy(false);
    }

    void OnDestroy()
    {
        if (_target != null)
            Destroy(_target);
    }

    /// <summary>
    /// Clearing busy builds a new target; setting it destroys the current one and drops the
    /// reference.
    /// </summary>
    void SetBusy(bool value)
    {
        Busy = value;

        if (Busy && _target != null)
        {
            Destroy(_target);
            _target = null;
        }

        if (!Busy)
            CreateTarget();

    }

    void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, ingredients);
    }

    protected override void OnClickInRange()
    {
        if (!Busy)
        {
            SetBusy(true);
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_HapOnClickHorribleIngredients);
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_HapOnClickHorribleIngredients)
        {
            // The listener removes itself only for this dialog, so dialogs that end in between
            // leave it in place.
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            SetBusy(false);
        }
    }

    void OnItemPicked(ItemPickedParams pickedParams)
    {
        SetBusy(true);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);

        BackPack backPack = GameController.Story.BackPack;
        // Picking an item with only some of the ingredients in the backpack leads to the feedback
        // dialog, which clears busy when it ends.
        if (!backPack.ContainsActorsByObjectId(ingredients))
        {
            // We don't have all ingredients
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_HapFeedbackHorribleIngredients);
        }
        else
        {
            // We DO have all ingredients, so use them and create the horrible potion
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_HapUseIconHorribleIngredients);
        }
    }

    void OnItemPickedDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_HapFeedbackHorribleIngredients)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
            SetBusy(false);
        }

        if (args.dialog == DialogNames.AA3_HapUseIconHorribleIngredients)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);

            BackPack backPack = GameController.Story.BackPack;
            // Removes the first matching actor for each id, so exactly one of each ingredient is
            // taken.
            foreach (var ingredientObjectId in ingredients)
            {
                Actor a = backPack.GetFirstActorByObjectId(ingredientObjectId);
                backPack.Remove(a.Id, args.ssr);
            }
            Actor horriblePotion = GameController.Story.ActorMan.FindActorByObjectId(ActorId.HorriblePotion);
            horriblePotion.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

            GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_MakeHorriblePotion, QuestConditions.AA3_MakeHorriblePotion.MadePotion, args.ssr);

            // The loader check is deferred until the save request runs, so it sees the completed
            // potion condition.
            args.ssr.AddCallback((StateSaveRequest r) =>
            {
                Actor.ForceLoaderCheck();
            });
        }
    }
}
