using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors that the quest wherein the player charges his batteries, is completed.
/// </summary>
public class ChargeBatteriesMonitor : QuestMonitor
{
    public ChargeBatteriesMonitor() : base() { }
    /// <summary>
    /// True when the player has charged the batteries.
    /// </summary>
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ChargeBatteries);
        }
    }
    /// <summary>
    /// Listeners are registered in Awake, not StartMonitor, so charging is tracked from the moment
    /// the object exists.
    /// </summary>
    public void Awake()
    {
        Messenger.AddListener<Actor>(Messages.ItemCharged, OnItemCharged);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    public void OnDestroy()
    {
        Messenger.RemoveListener<Actor>(Messages.ItemCharged, OnItemCharged);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    private void OnSceneLoaded(string scene)
    {
        if (scene != GlobalNames.StoreRoomSceneName)
            return;
        Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA1_ChargeBatteries);
        // The quest is assigned automatically only once, on entering the store room with a
        // flashlight whose charge is zero or below.
        if (q.Assigned || q.Completed)
            return;
        Actor flashlight = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.Flashlight);
        if (flashlight != null && flashlight.State.GetNumber("charge") <= 0)
        {
            var ssr = new StateSaveRequest();
            q.Assign(ssr, null);
            ssr.Execute();
        }
    }

    private void OnItemCharged(Actor chargedItem)
    {
        // Only the flashlight completes the quest; after the first match the listener removes
        // itself, so later charges are ignored.
        if (chargedItem.State.ObjectId == (int)ActorId.Flashlight)
        {
            Messenger.RemoveListener<Actor>(Messages.ItemCharged, OnItemCharged);
            var ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ChargeBatteries, QuestConditions.DA1_ChargeBatteries.ChargedBatteries, ssr);
            ssr.Execute();
        }
    }
}
