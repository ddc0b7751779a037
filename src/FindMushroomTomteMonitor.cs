/*
 * Chains the find-mushroom quest into the return-mushroom quest and completes find-mushroom
 * conditions from the backpack. Completing BA1_FindMushroomTomte assigns BA1_ReturnMushroom.
 * StartMonitor does the same when a save already has the first quest completed but the second not
 * assigned. On start and on every backpack change, mushroom actors in the backpack are matched
 * against the first quest's open conditions and the matches are completed. Tomte shows a
 * quest-giver marker until the first quest is assigned.
 */
using System;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class FindMushroomTomteMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA1_ReturnMushroom;

    public override bool IsCompleted
    {
        // Reports whether the return quest has been assigned; StartMonitor uses this so the quest
        // is not assigned a second time.
        get { return GameController.Story.QuestMan.IsAssigned(AssociatedQuest); }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);

        QuestManager qm = GameController.Story.QuestMan;

        // This marker change is not added to a save request here.
        if (!qm.IsAssigned(QuestId.BA1_FindMushroomTomte))
        {
            Actor tomte = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tomte);
            tomte.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }

        if (qm.IsCompleted(QuestId.BA1_FindMushroomTomte) && !IsCompleted)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            qm.AssignQuest(AssociatedQuest, ssr);
            ssr.Execute();
        }

        CompleteConditionsIfNeeded();
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Assigning the find quest turns Tomte's giver marker off on the assignment's save
        // request.
        if (args.quest.Id == (int) QuestId.BA1_FindMushroomTomte)
        {
            Actor tomte = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tomte);
            tomte.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            args.ssr.Add(tomte.State);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnBackPackChanged()
    {
        CompleteConditionsIfNeeded();
    }

    private static void CompleteConditionsIfNeeded()
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.BA1_FindMushroomTomte);

        var toComplete =
            GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Mushroom)
                .Select(delegate (Actor a) { return a.Id.ToLower(); })
                .Where(c => quest.HasUncompletedCondition(c)).ToArray();

        // When nothing matches, no save request is created or executed, so backpack changes
        // without new mushrooms write nothing.
        if (toComplete.Length > 0)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            quest.CompleteConditions(toComplete, ssr);
            ssr.Execute();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.BA1_FindMushroomTomte)
        {
            GameController.Story.QuestMan.AssignQuest(AssociatedQuest, args.ssr);
        }
    }
}
