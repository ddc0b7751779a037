/*
 * Completes the bag-disposal condition once the backpack holds no garbage items, but only after
 * the clean-field quest is done. StartMonitor subscribes to backpack changes, so every change
 * rechecks the bag. The heron both gives and receives the quest, and the quest is assignable once
 * the rake is in the backpack.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Let the player dispose of garbage bags
/// </summary>
public class DisposeBagsMonitor : QuestMonitor {

    private static readonly QuestId AssociatedQuest = QuestId.QA2_DisposeBags;

    public override bool IsAssignable {
        get {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake);
        }
    }

    public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

    public override ActorId[] Givers {
        get {
            return new ActorId[] { ActorId.Heron };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Heron };
        }
    }

    public override void StartMonitor() {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    void OnDestroy(){
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    void OnBackpackChanged(){
        // Without this guard, a backpack that never held garbage would complete the condition as
        // soon as any backpack change fires.
        if(!GameController.Story.QuestMan.IsCompleted(QuestId.QA2_CleanField)){
            return;
        }
        BackPack backpack = GameController.Story.BackPack;
        if(!backpack.ContainsGarbageItems){
            StateSaveRequest request = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA2_DisposeBags.DisposedBags ,request);
            request.Execute();
        }
    }
}
