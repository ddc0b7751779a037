/*
 * Sets Zarek as giver and target of the white-cane quest, which is assignable while the second
 * help-Speurneus quest is assigned. The blueprint and the wrong canes are listed as items to
 * discard on completion. The completion handler only unsubscribes itself and takes no other
 * action.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Check blueprint/cane items after quest is completed.
/// </summary>
public class FindWhiteCaneMonitor : QuestMonitor{

    private static readonly QuestId AssociatedQuest = QuestId.QA5_FindWhiteCane;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_HelpSpeurneus2);
        }
    }


    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Zarek };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Zarek };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get {
            // Five items: the blueprint and the four wrong cane variants.
            return new ActorId[]{ ActorId.WhiteCaneBlueprint, ActorId.CaneWrong1, ActorId.CaneWrong2, ActorId.CaneWrong3, ActorId.CaneWrong4};
        }
    }

    public override void StartMonitor() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Matches the quest id cast to int because the message carries a numeric id; completions of
    /// other quests are ignored.
    /// </summary>
    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	    }
    }
}
