/*
 * Tracks the gold-foil quest, which is assignable after the throne is cleaned. The monitor counts
 * as completed only when that quest is done and no gold foil remains in the backpack. StartMonitor
 * subscribes to assignment if the quest is not yet assigned. It then either strips leftover foil
 * at once, when the quest is already completed, or waits for completion. Assignment and completion
 * force loader checks so the affected actors refresh, and the target list shrinks as this quest
 * and the leaf-collecting quest finish.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Monitors pieces of gold foil, controls objects available, also removes gold foils on quest complete.
/// </summary>
public class FindGoldFoilMonitor : QuestMonitor {

    private static readonly QuestId AssociatedQuest = QuestId.QA5_FindGoldFoil;

    /// <summary>
    /// Reports only the quest state; IsCompleted adds the backpack check on top of it.
    /// </summary>
    public bool IsAssociatedQuestCompleted {
        get{ 
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsCompleted {
        get {
            //gold foil removed from bag on completion, not quest that counts it.
            return IsAssociatedQuestCompleted && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.GoldFoil);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_CleanThrone);
        }
    }


    public override ActorId[] Givers {
        get {
            return new ActorId[] { ActorId.PrinsesLiesje };
        }
    }

    public override ActorId[] Targets {
        get {
            // Example: with neither quest completed, the targets are Throne and Sibold; once both
            // are completed, the array is empty.
            List<ActorId> targets = new List<ActorId>();
            if(!IsAssociatedQuestCompleted){
                targets.Add(ActorId.Throne);
            }

            if(!GameController.Story.QuestMan.IsCompleted(QuestId.QA5_CollectLeaves)) {
                targets.Add(ActorId.Sibold);
            }
           return targets.ToArray();
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get {
            return new ActorId[]{ ActorId.Leaf};
        }
    }

    /// <summary>
    /// Listens for the quest being assigned and completed; removes leftover gold foil if already completed.
    /// </summary>
    public override void StartMonitor() {

        if(!GameController.Story.QuestMan.IsAssigned(AssociatedQuest)) {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }

        // Removal happens here only when the quest was already completed at startup; otherwise the
        // completion listener is registered instead.
        if(IsAssociatedQuestCompleted ){
            RemoveGoldFoilFromBackpack();
        }else{
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }


    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            //throne unlock
            Actor princesRoomThrone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje);
            princesRoomThrone.ForceLoaderCheck();
        }
    }

    //remove gold foil on quest complete
    void RemoveGoldFoilFromBackpack(){
        BackPack backpack = GameController.Story.BackPack;
        if(!backpack.ContainsActorByObjectId(ActorId.GoldFoil )){
            return;
        }
        Actor goldFoil = GameController.Story.ActorMan.FindActorByObjectId(ActorId.GoldFoil);
        int foilIbjectId = goldFoil.State.ObjectId;
        // The backpack groups instances under one index, and the count read here bounds the loop
        // below.
        int inventoriedIndex = backpack.IndexOfObjectId(foilIbjectId);
        int instanceCount = backpack.GetInstanceCount(inventoriedIndex);
        StateSaveRequest request = new StateSaveRequest();
        for (int i = 0; i < instanceCount; i++) {
            // The list is re-read on each pass because the previous Remove changes the bag, and
            // each pass removes the first match. Example: three foils give three passes, each
            // removing one.
            Actor[] goldFoilsInBag = backpack.GetActorsWithObjectId(ActorId.GoldFoil).ToArray();
            if(!goldFoilsInBag.Any()){
                continue;
            }
            backpack.Remove(goldFoilsInBag[0].Id, request);
        }
        // All removals share one save request and are committed together here.
        request.Execute();
    }

    

    //quest: get the gold foils
    void OnQuestAssigned(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest ){
            // Unsubscribing on the first match keeps the three loader checks below from repeating.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Actor throne = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Throne);
            Actor broom = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold);
            Actor princesRoomThrone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje);
            //these items are visible now (invisible during forced walk)
            throne.ForceLoaderCheck();
            broom.ForceLoaderCheck();
            princesRoomThrone.ForceLoaderCheck();
        }
    }



}
