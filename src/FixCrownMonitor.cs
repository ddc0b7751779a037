/*
 * Sets the princess as giver of the fix-crown quest, which is assignable once the help-princess
 * quest is done. Sibold is an extra target only while the quest is assigned and the
 * QA3_SiboldUseIconKoningslijm dialog is unfinished. StartMonitor listens for assignment and
 * completion. Each handler unsubscribes on its first match and forces a loader check: on Sibold
 * when the quest is assigned, and on the princess when it is completed.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

/// <summary>
/// Unblock inventory items when step is completed
/// </summary>
public class FixCrownMonitor : QuestMonitor {

    public static readonly QuestId AssociatedQuest = QuestId.QA3_FixCrown;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted( AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_HelpPrincess);
        }
    }


    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.PrinsesLiesje };
        }
    }

    public override ActorId[] Targets {
        get {
           
            List<ActorId> targets = new List<ActorId>() {
                ActorId.PrinsesLiesje
            };

            // Example: with the quest assigned and the dialog unfinished, the targets are
            // PrinsesLiesje and Sibold. Before assignment, or after the dialog finishes, the only
            // target is PrinsesLiesje.
            if( GameController.Story.QuestMan.IsAssigned(AssociatedQuest) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_SiboldUseIconKoningslijm)) {
                targets.Add(ActorId.Sibold);
            }

            return targets.ToArray();
        }
    }

    public override void StartMonitor() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    void OnQuestAssigned(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            // Removing the listener first means Sibold's loader check runs once, as he becomes a
            // target.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold);
           
            //update actor state.
            actor.ForceLoaderCheck();
            
        }
    }

    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            // The princess refresh runs once on completion, after which she remains the only
            // target.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje);

            //update actor state.
            actor.ForceLoaderCheck();
        }
    }
}
