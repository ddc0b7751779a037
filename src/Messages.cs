/// <summary>
/// Message names for the Messenger that the whole game shares. Senders and listeners are matched
/// by these strings, so each one has to stay unique. Where a sender names its own constant (such as
/// Quest.QuestCompleted or BroadcastingTrigger.TriggerEntered), the value here is the same string.
/// </summary>
public static class Messages
{
    // Story: dialogs, quests, acts and the backpack
    public static readonly string DialogEnded = "dialog ended";
    public static readonly string QuestCompleted = "quest completed";
    public static readonly string QuestAssigned = "quest unlocked";
    public static readonly string QuestUpdated = "quest updated";
    public static readonly string ActChanged = "act changed";
    public static readonly string BackPackChanged = "backpack changed";
    public static readonly string ItemCollected = "item collected";
    public static readonly string ItemAcquired = "item acquired";
    public static readonly string ItemEquiped = "item equiped";
    public static readonly string ItemUnequiped = "item unequiped";
    public static readonly string ItemPurchased = "item purchased";
    public static readonly string ItemCharged = "item charged";
    public static readonly string ItemUncharged = "item uncharged";
    public static readonly string ShopChanged = "shop changed";
    public static readonly string BookRead = "book read";
    public static readonly string NewAchievement = "new achievement";

    // Scenes, cutscenes and the load screen
    public static readonly string PreSceneLoad = "pre scene load";
    public static readonly string SceneLoaded = "scene loaded";
    public static readonly string LoadScreenFullyVisible = "load screen fully visible";
    public static readonly string LoadScreenDone = "load screen done";
    public static readonly string CutsceneEnded = "cutscene ended";
    public static readonly string IntroFinished = "intro finished";
    public static readonly string AudioPlaylistPlayed = "audio playlist played";
    public static readonly string TriggerEntered = "trigger entered";
    public static readonly string TriggerExit = "trigger exit";
    public static readonly string OnPlayerStoppedMoving = "player stopped moving";

    // Mini-games
    public static readonly string GameEnded = "game ended";
    public static readonly string ThrowGameStarted = "throw game started";
    public static readonly string ThrowGameEnded = "throw game ended";

    // Time locks
    public static readonly string TimelockActivated = "timelock activated";
    public static readonly string TimelockUpdated = "timelock updated";
    public static readonly string UnlockedTimelocksUpdated = "unlocked timelocks updated";

    // Profile, coins and the connection to the server
    public static readonly string ProfileLoaded = "profile loaded";
    public static readonly string CoinsUpdated = "coins updated";
    public static readonly string ConnectionLost = "connection lost";
    public static readonly string Reconnected = "reconnected";
    public static readonly string ForceUpdate = "force update";
    public static readonly string LoggedInElsewhere = "logged in elsewhere";
    public static readonly string PreGameReset = "pre game reset";
    public static readonly string GameplayAborted = "gameplay aborted";
}
