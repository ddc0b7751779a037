/*
 * Sets Zarek as giver and target of the secrets quest, which is assignable after the help-Zarek
 * quest is done. StartMonitor subscribes to both assignment and completion. Assignment forces the
 * water well's loader check once, and completion sends a press signal to the SecretCollector
 * button action. The secret paper is listed for discarding when the quest completes.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Reveals the water well when the secrets quest is assigned and signals the secret collector when it is completed.
/// </summary>
public class FindSecretsMonitor : QuestMonitor {

    public static readonly QuestId AssociatedQuest = QuestId.QA3_FindSecrets;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_HelpZarek);
        }
    }

    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Zarek};
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Zarek };
        }
    }

    /// <summary>
    /// Secret paper is discarded when quest is finished anyway.
    /// </summary>
    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get {
            return new ActorId[]{ActorId.SecretPaper};
        }
    }

    public override void StartMonitor() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy(){
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// This listener stays subscribed after the quest completes, so the signal is sent on each
    /// matching completion message until OnDestroy.
    /// </summary>
    void OnQuestCompleted(QuestMessageArgs args){
        if(args.quest.Id == ( int ) AssociatedQuest){
            //send press signal to waterwell
            Actions.PressedButtonAction("SecretCollector");
        }
    }

    void OnQuestAssigned(QuestMessageArgs args){
        if(args.quest.Id == (int)AssociatedQuest){
            // Removed on the first match so the well refreshes once; the completion listener is
            // left in place.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Waterwell).ForceLoaderCheck();
        }
    }
}
