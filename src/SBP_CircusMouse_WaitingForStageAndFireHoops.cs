/*
 * First circus mouse's behaviour while the player builds the fire hoop and stage. Five backpack
 * items are accepted, and each hand-in plays the use-icon dialog. When that dialog ends, the
 * item's matching PA4_MakeFireHoopAndStage condition is completed and the item is removed from the
 * backpack. If the quest is still open, a new target is created through a callback on the same
 * save request. Completing the quest triggers a loader check.
 */
using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine;

public class SBP_CircusMouse_WaitingForStageAndFireHoops
    : StoryBehaviour
{
    private BackpackItemTarget target;
    private Actor _givenItem;

    /// <summary>
    /// Maps each accepted item to its quest condition name; the indexer lookup throws for an item
    /// not listed here, so keep these keys in step with the ids passed to target.Init.
    /// </summary>
    private readonly Dictionary<ActorId, string> ItemAndQuestConditions = new Dictionary<ActorId, string>()
    {
        { ActorId.LuckyFire, QuestConditions.PA4_MakeFireHoopAndStage.LuckyFire },
        { ActorId.Twig, QuestConditions.PA4_MakeFireHoopAndStage.Twig },
        { ActorId.CottonCloth, QuestConditions.PA4_MakeFireHoopAndStage.CottonCloth },
        { ActorId.HippoStage, QuestConditions.PA4_MakeFireHoopAndStage.HippoStage },
        { ActorId.RedCloth, QuestConditions.PA4_MakeFireHoopAndStage.RedCloth },
    };

    protected override void DoInit()
    {
        CreateTarget();

        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        // The DialogEnded listener is only added after an item is picked, but it is removed here
        // as well in case the object goes away mid-dialog.
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor,
                    ActorId.LuckyFire, ActorId.Twig,
                    ActorId.CottonCloth, ActorId.HippoStage,
                    ActorId.RedCloth);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(DialogNames.PA4_MouseOnClickFireHoopAndStage);
        base.OnClickInRange();
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // Removing the target stops a second item being given while the dialog plays; a fresh one
        // is added later by CreateTarget.
        Object.Destroy(target);

        // Kept so the dialog-end handler knows which condition to complete and which item to
        // remove.
        _givenItem = ipp.pickedItem;

        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.PA4_MouseUseIconFireHoopAndStage);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA4_MouseUseIconFireHoopAndStage)
        {
            // Unsubscribes on the first matching dialog end, so each picked item is handled once.
            Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            
            var conditionName = ItemAndQuestConditions[_givenItem.ActorId];

            GameController.Story.QuestMan.CompleteCondition(QuestId.PA4_MakeFireHoopAndStage, conditionName, args.ssr);

            var amountToRemove = 1;
            
            // Example: handing in a Twig runs the loop twice, and each pass looks up the first
            // Twig still in the backpack, so two separate twig entries are removed; any other item
            // removes one.
            if (_givenItem.ActorId == ActorId.Twig)
                amountToRemove = 2;

            for (int i = 0; i < amountToRemove; i++)
            {
                var backpack = GameController.Story.BackPack;
                var itemUid = backpack.GetFirstActorByObjectId(_givenItem.ActorId).Id;

                backpack.Remove(itemUid, args.ssr);
            }

            // The target is rebuilt only while conditions remain; after the last item no new
            // target is created, and the QuestCompleted handler takes over.
            if (!GameController.Story.QuestMan.IsCompleted(QuestId.PA4_MakeFireHoopAndStage))
                args.ssr.AddCallback(r => { CreateTarget(); });
        }
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
            Actor.ForceLoaderCheck();
    }
}
