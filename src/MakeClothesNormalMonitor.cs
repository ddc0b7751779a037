/*
 * Declares the clothes quest given by Alfie, which can be assigned once the laundry quest is
 * completed. When it is assigned, Morag is reloaded.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class MakeClothesNormalMonitor : QuestMonitor {
    QuestId AssociatedQuest = QuestId.VA1_MakeClothesNormal;

    /// <summary>
    /// A fixed count of eight, public and static so it can be read without an instance.
    /// </summary>
    public static readonly int amountOfClothes = 8;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_WashLaundry);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Alfie };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Alfie, ActorId.Morag };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[] { ActorId.TinyClothes, ActorId.Clothes };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // This listener is never detached after a match, so Morag is rechecked on every assignment
        // of this quest.
        if(args.quest.Id == ((int)AssociatedQuest))
        {
            Actor morag = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Morag);
            // If Morag cannot be found, the assignment passes without a reload.
            if (morag != null)
            {
                morag.ForceLoaderCheck();
            }
        }
    }
}
