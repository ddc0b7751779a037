/*
 * Tracks QA5_HelpSpeurneus2 from act 5 onward, and Targets follows the quest's dialog chain to
 * work out whom the player should visit next. The monitor also reports the "Quack" button action
 * each time GlobalNames.QA5KwakOintmentCutscene ends, and reports "Doctor" once when this quest
 * completes.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class HelpSpeurneus2Monitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA5_HelpSpeurneus2;
    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        // CurrentAct > 4, so the quest opens in act 5 and later.
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Speurneus }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            DialogManager dialogMan = GameController.Story.DialogMan;
            Quest quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
            string step1 = QuestConditions.QA5_HelpSpeurneus2.Step1;

            List<ActorId> actors = new List<ActorId>();
            // Speurneus is a target after Step1 until QA5_SpeurneusGeeftMissiePleister has
            // finished.
            if (quest.HasCompletedCondition(step1) && !dialogMan.IsDialogFinished(DialogNames.QA5_SpeurneusGeeftMissiePleister))
            {
                actors.Add(ActorId.Speurneus);
            }
            // The two Dragon checks split on Step1, so the Dragon is added at most once: before
            // Step1 until QA5_DraakUseIconKwakzalf finishes, and after Step1 until
            // QA5_DraakUseIconBrandvrij finishes. For example, right after Step1 with no later
            // dialog finished, the result is Speurneus and Dragon.
            if (!quest.HasCompletedCondition(step1) && !dialogMan.IsDialogFinished(DialogNames.QA5_DraakUseIconKwakzalf))
            {
                actors.Add(ActorId.Dragon);
            }
            if (quest.HasCompletedCondition(step1) && !dialogMan.IsDialogFinished(DialogNames.QA5_DraakUseIconBrandvrij))
            {
                actors.Add(ActorId.Dragon);
            }
            // MadameQ and then HeksHellehemels each hold a window between two finished dialogs in
            // the chain. Once every dialog is done, the array can be empty.
            if (dialogMan.IsDialogFinished(DialogNames.QA5_SpeurneusGeeftMissiePleister) && 
                !dialogMan.IsDialogFinished(DialogNames.QA5_MQPleister))
            {
                actors.Add(ActorId.MadameQ);
            }
            if (dialogMan.IsDialogFinished(DialogNames.QA5_MQPleister) && 
                !dialogMan.IsDialogFinished(DialogNames.QA5_HeksBrandvrijepleister))
            {
                actors.Add(ActorId.HeksHellehemels);
            }
            return actors.ToArray();
        }
    }
    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnCutsceneEnded(string cutscene)
    {
        if (cutscene == GlobalNames.QA5KwakOintmentCutscene)
        {
            Actions.PressedButtonAction("Quack");
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            Actions.PressedButtonAction("Doctor");
        }
    }
}
