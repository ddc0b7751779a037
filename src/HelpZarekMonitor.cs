/*
 * Tracks QA3_HelpZarek, where Zarek's mission dialog launches the animal catcher minigame. When
 * QuestieEdge loads, a coroutine reads the minigame result. A win gives the player a copy of the
 * Exhaust motor part and completes the quest's condition in one save request, and either outcome
 * leads into the QA3_ZarekMissieSchapelierDone dialog. Completing the quest calls ForceLoaderCheck
 * on Zarek once.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;

public class HelpZarekMonitor : QuestMonitor
{
    /// <summary>
    /// Spawn point name passed to StartGame for the minigame.
    /// </summary>
    private static readonly string SpawnName = "AfterMinigameSpawn";
    private static readonly QuestId AssociatedQuest = QuestId.QA3_HelpZarek;
    private static readonly ActorId MotorPartId = ActorId.Exhaust;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Zarek }; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.Zarek }; }
    }
    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoad);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoad);
    }

    IEnumerator CheckGameResult()
    {
        // Waits frame by frame until the actor manager reports its actors as started, because the
        // code below looks up and duplicates actors.
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }
        AnimalCatcherParams gameResult = (AnimalCatcherParams)MonoSingleton<GameController>.Instance.GetSceneParam();
        // No scene parameter means there is no result to handle, and no dialog starts.
        if (gameResult == null) yield break;
        // On a loss the follow-up dialog starts at once and nothing is granted.
        if (!gameResult.HasWon)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA3_ZarekMissieSchapelierDone);
            yield break;
        }

        StateSaveRequest req = new StateSaveRequest();
        Actor motorPart = GameController.Story.ActorMan.FindActorByObjectId(MotorPartId);
        Actor clone = GameController.Story.ActorMan.CreateDuplicate(motorPart.Id, string.Empty, string.Empty, string.Empty);
        clone.Init(MonoSingleton<GameController>.Instance.CurrentScene);
        clone.AddToBackPack(req, AddToBackpackAcquireOption.WhenNew);
        GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA3_HelpZarak.HelpedZarek, req);
        // The cloned part, its backpack entry and the quest condition are saved together, and the
        // dialog starts only in the callback after Execute.
        req.Execute((result) =>
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA3_ZarekMissieSchapelierDone);
            return;
        });
    }

    private void OnSceneLoad(string scene)
    {
        if (scene != GlobalNames.QuestieEdge) return;

        StartCoroutine(CheckGameResult());
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Zarek).ForceLoaderCheck();
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Only the end of QA3_ZarekGeeftMissieSchapelier starts the minigame; every other dialog
        // is ignored.
        if (args.dialog != DialogNames.QA3_ZarekGeeftMissieSchapelier) return;
        Actions.PressedButtonAction("BlindTrust");
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AnimalCatcherSchapelier, SpawnName, MonoSingleton<GameController>.Instance.CurrentScene, true);
    }
}
