using Lornevel;
using Lornevel.Story;

/// <summary>
/// Enables the gold fever book and assigns the follow-up quests once it has been read
/// </summary>
public class CureDragonMonitor : QuestMonitor {

    /// <summary>
    /// Quest this monitor tracks; the assigned, completed and book-read checks all compare against
    /// it.
    /// </summary>
    private static readonly QuestId MyQuest = QuestId.QA4_CureDragon;

    //so we can block item look up
    public override bool IsCompleted {
        get { return GameController.Story.QuestMan.IsCompleted(MyQuest); }
    }

    //so we can block item look up
    public override bool IsAssignable {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_FeedDragon); }
    }

    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Dragon };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Dragon };
        }
    }

    public override void StartMonitor() {
       
        Lornevel.Story.Story story = GameController.Story;
        //give princess inventory from library.
        SceneState princessRoomLibrary = story.SceneStateMan.GetSceneState(GlobalNames.QuestieTreasureRoom);
        // Set on every start, whatever the quest state, and only cleared again when this quest
        // completes.
        princessRoomLibrary.SetNumber("forcedequipable", 1042);

        // Registered before the assigned branch so completion is caught even when the quest is
        // assigned later in the session.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        // On load with the quest already assigned, the assigned event will not fire again, so the
        // book is enabled here directly.
        if(story.QuestMan.IsAssigned(MyQuest)){
            Actor goldbook = story.ActorMan.GetActorByStateId(InstanceIds.BookGoldfever);
            goldbook.State.SetBool("enabled", true);
            // A book already read must not assign the follow-up quests a second time.
            if(!goldbook.State.GetBool("bookread")){
                Messenger.AddListener<BookshelfBook>(Messages.BookRead, OnBookRead);
            }
        }else{
            // Not yet assigned: wait for assignment before listening for the book.
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }

    }

    /// <summary>
    /// Removing a listener that was never added is expected here, since only some were registered
    /// depending on quest state.
    /// </summary>
    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        Messenger.RemoveListener<BookshelfBook>(Messages.BookRead, OnBookRead);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    //dragon is quest target, pause dragon quest monitor until it is assigned.
    //start monitoring dragon again when dragon quest is assigned.
    void OnQuestAssigned(QuestMessageArgs args){
        // The assigned event fires for every quest, so only this quest's id may trigger the
        // switch.
        if(args.quest.Id == (int)MyQuest){
            // Assignment happens once, so this listener drops itself after the match.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Messenger.AddListener<BookshelfBook>(Messages.BookRead, OnBookRead);
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookGoldfever).State.SetBool("enabled", true);
        }
    }

    void OnBookRead(BookshelfBook book){
        
        // Every book read passes through here; other books must not assign the follow-up quests.
        if(book.BookActor.Id != InstanceIds.BookGoldfever){
            return;
        }

        //if the dragon quest has been assigned then assign subsequent quests now
        StateSaveRequest request = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(QuestId.QA4_MakeToetops, request, null);
        GameController.Story.QuestMan.AssignQuest(QuestId.QA4_MakeVegetableBath, request, null);
        GameController.Story.QuestMan.AssignQuest(QuestId.QA4_GetSpeurneusSolution, request, null);
        GameController.Story.QuestMan.AssignQuest(QuestId.QA4_MakeColdcape, request, null);
        request.Execute();

    }
    

    void OnQuestComplete(QuestMessageArgs args){
		// Completion of other quests must leave the forced equipable number in place.
		if(args.quest.Id == (int)MyQuest){
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
            
			//remove inventory
			Lornevel.Story.Story story = GameController.Story;
			SceneState princessRoomLibrary = story.SceneStateMan.GetSceneState(GlobalNames.QuestieTreasureRoom);
			princessRoomLibrary.SetNumber("forcedequipable", 0);
		}
	}

}
