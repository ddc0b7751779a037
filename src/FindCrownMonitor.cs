/*
 * Sets the princess as giver and target of the help-princess quest, which is assignable once the
 * save-princess quest is done. StartMonitor listens for quest completions. When the associated
 * quest completes, the handler unsubscribes and forces the princess actor's loader check so her
 * state is reapplied.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Block inventory until "find crown" quest is completed
/// </summary>
public class FindCrownMonitor : QuestMonitor {

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_SavePrincess);
        }
    }


    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.PrinsesLiesje};
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.PrinsesLiesje };
        }
    }

    public override void StartMonitor() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            // Unsubscribing before the loader check keeps the refresh to a single run, even if the
            // completion message arrives again.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje);
            actor.ForceLoaderCheck();
        }
    }

    /// <summary>
    /// This field is declared after the members that use it. As a static readonly field, it is set
    /// before any instance member reads it.
    /// </summary>
    public static readonly QuestId AssociatedQuest = QuestId.QA3_HelpPrincess;
}
