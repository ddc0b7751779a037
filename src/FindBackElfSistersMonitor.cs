/*
 * Keeps Melia's quest marker and the backpack in step with the elf-sisters quest. StartMonitor
 * subscribes to quest completion, assignment and update messages and sets Melia's marker once, and
 * OnDestroy removes the same three handlers. Updates and completion both run CheckElfSisters,
 * which walks the quest's completed conditions and removes any matching actor still in the
 * backpack, reporting each removal first. Completion also turns Melia's marker off, adds the dust
 * actor to the backpack and starts a dialog, all on the message's save request.
 */
using System;
using Lornevel;
using Lornevel.Story;

public class FindBackElfSistersMonitor : QuestMonitor
{
    /// <summary>
    /// Each handler compares incoming quest ids against this value cast to int, so messages for
    /// other quests are ignored.
    /// </summary>
    private static readonly QuestId AssociatedQuest = QuestId.BA2_FindBackElfSisters;

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        InitQuestNavs();
    }

    /// <summary>
    /// Mirrors the three AddListener calls in StartMonitor so no handler stays registered on the
    /// messenger after the monitor is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            CheckElfSisters(args.ssr);
        }
    }

    private void CheckElfSisters(StateSaveRequest ssr)
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
        BackPack pack = GameController.Story.BackPack;

        for (int i = 0; i < quest.NbCompletedConditions; i++)
        {
            string actorObjectIdString = quest.GetCompletedCondition(i);
            // Upper-cases only the first character of the condition to form the actor state id;
            // for example "abc" becomes "Abc". An empty condition string would make Substring(0,
            // 1) throw.
            string actorId = $"{actorObjectIdString.Substring(0, 1).ToUpper()}{actorObjectIdString.Substring(1)}";

            Actor actor = GameController.Story.ActorMan.GetActorByStateId(actorId);

            // A sister whose condition is completed is expected to be out of the backpack already,
            // so only those still present reach the report and removal below.
            if (!pack.ContainsActor(actor.Id))
            {
                continue;
            }

            Exception exc =
                new CorruptStoryStateException(
                    $"Removed {actorId} from backpack. This elf must already have been removed from backpack!");
            // The report is sent before the removal, so the backpack is still corrected on the
            // same save request after the inconsistent state is noted.
            Bugsnag.Notify(exc);

            pack.Remove(actor.Id, ssr);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            InitQuestNavs();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            Actor melia = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Melia);
            // Once the quest is done, Melia's marker goes inactive and her state is added to the
            // completion's save request.
            melia.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            args.ssr.Add(melia.State);

            Actions.PressedButtonAction("CollectedElves");

            Actor dust = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ElfDust);

            dust.AddToBackPack(args.ssr);
            GameController.Story.DialogMan.StartDialog(DialogNames.BA5_MeliaAlleZusjesTerug);

            // This runs after the dust actor is added, so any sister still in the backpack is
            // removed on the same save request as the reward.
            CheckElfSisters(args.ssr);
        }
    }

    private void InitQuestNavs()
    {
        // In acts 0 and 1, Melia's marker is left as it was.
        if (GameController.Story.CurrentAct <= 1)
        {
            return;
        }

        if (IsCompleted)
        {
            return;
        }

        ActorManager am = GameController.Story.ActorMan;
        DialogManager dm = GameController.Story.DialogMan;

        Actor melia = am.GetActorByStateId(InstanceIds.Melia);
        // Melia shows a turn-in marker once her mission dialog has finished, and a quest-giver
        // marker before that.
        melia.State.CurrentQuestStatus = dm.IsDialogFinished(DialogNames.BA2_MeliaGeeftMissie)
            ? QuestNavInfo.QuestIconType.QuestTurnIn
            : QuestNavInfo.QuestIconType.QuestGiver;
    }
}
