using Lornevel;
using Lornevel.Story;

/// <summary>
/// Dropping off flour sacks will remove the flour sack item later
/// </summary>
public class FetchFlourSacksMonitor : QuestMonitor {

    /// <summary>
    /// Quest whose completion makes the flour sack discardable and rechecks Bendert.
    /// </summary>
    private static readonly QuestId AssociatedQuest = QuestId.QA1_FetchFlourSacks;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Marcus };
        }
    }

    /// <summary>
    /// Items allowed to be cleared from the backpack once this quest is done.
    /// </summary>
    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get {
            return new ActorId[]{ActorId.Floursack};
        }
    }

    /// <summary>
    /// Called when monitor is started.
    /// </summary>
    public override void StartMonitor() {
        //if already completed, do nothing.
        if(IsCompleted == false){
            // Subscribed only while incomplete, since the completion event will not come again.
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }
    
    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            // Unsubscribed after the first match so the actor check runs once.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            
            //bendert princess room unlock
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Bendert);
            
            //force check + apply to this actor
            actor.ForceLoaderCheck();
        }
    }

}
