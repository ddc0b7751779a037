/*
 * Tracks the dragon-buying quest, which becomes assignable once a particular Act 2 dialog has
 * finished, with MadameQ as giver and DragonBaby as target; completion is read from the quest
 * manager. StartMonitor subscribes two handlers, and OnDestroy removes them again. One handler
 * fires the "DragonParent" button action when this quest completes. The other makes MadameQ's
 * actor re-run its loader check when the Act 2 cutscene ends.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class BuyDragonMonitor : QuestMonitor
{
    public static readonly QuestId AssociatedQuest = QuestId.QA3_BuyDragon;

    public BuyDragonMonitor()
    {
    }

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
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronCutsceneAct2);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.MadameQ };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.DragonBaby };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // The message carries the quest id as an int, so the enum is cast for the comparison, and
        // completions of other quests are ignored.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actions.PressedButtonAction("DragonParent");
        }
    }

    private void OnCutsceneFinished(string cutscene)
    {
        if (cutscene == GlobalNames.QuestieAct2CutsceneName)
        {
            Actor queen = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
            queen.ForceLoaderCheck();
        }
    }
}
