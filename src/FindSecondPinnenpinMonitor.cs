/*
 * Completes the found-pin condition when a backpack change shows the backpack holding the vault
 * pin. StartMonitor only hooks scene events: each load of the knights' room subscribes to backpack
 * changes, and each pre-load unsubscribes if a subscription was made. This ties the backpack
 * listener to scene loads rather than to quest messages.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Listens to backpack until pin is found.
/// </summary>
public class FindSecondPinnenpinMonitor : QuestMonitor {

    private static readonly QuestId AssociatedQuest = QuestId.QA4_FindSecondPinnenpin;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    /// <summary>
    /// Set on a knights' room load and read before the next scene load to decide whether to
    /// unsubscribe from backpack changes.
    /// </summary>
    bool listeningToBackpack;
    
    /// <summary>
    /// So we need to listen to load event
    /// </summary>
    public override void StartMonitor() {
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.AddListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
    }

    void OnDestroy(){
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.RemoveListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
    }

    void OnPreSceneLoad(string scene){
        if(listeningToBackpack){
            Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        }
    }

    void OnSceneLoaded(string scene){
        if(scene != GlobalNames.QuestieKnightsRoom){
            return;
        }
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        listeningToBackpack = true;
    }

    void OnBackpackChanged(){
        // The pin is looked up by a string name here, unlike the ActorId lookups used elsewhere.
        if(GameController.Story.BackPack.ContainsActor ("vaultpin")){
            StateSaveRequest request = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA4_FindSecondPinnenpin.Foundpin, request);
            request.Execute();
        }
    }

}
