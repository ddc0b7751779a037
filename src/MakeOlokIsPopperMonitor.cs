using Lornevel;
using Lornevel.Story;

public class MakeOlokIsPopperMonitor : QuestMonitor {

  private static readonly QuestId AssociatedQuest = QuestId.QA3_MakeOlokIsPopper;

  public override bool IsAssignable {
    get { return GameController.Story.CurrentAct > 2; }
  }

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  public override ActorId[] Givers {
    get { return new[] { ActorId.HeksHellehemels }; }
  }

  public override ActorId[] Targets {
    // Always refer to Heks as target, since she's the only one to trigger the cutscene
    // if more quests use this mechanism, this should return with multiple targets per circumstance.
    get { return new[] { ActorId.HeksHellehemels }; }
  }

  private bool IsTimelockPassed {
    get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA3_HeksHellehemels); }
  }

  /// <summary>
  /// The timelock listener is added only while the lock is still closed and removes itself once it
  /// passes.
  /// </summary>
  public override void StartMonitor() {
    Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

    if (!IsTimelockPassed) {
      Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
    }

    var ssr = new StateSaveRequest();
    // Task "Make Olok Is Popper" needs to be unlocked when you played the starting cutscene of act 3.
    // This is autocompleted by Jalvitia Town logic at the start of act 3, however, if during development
    // anything goes wrong and the player loads a save file after act 3 and before act 4, he or she
    // needs to have act 3 marked as completed. This is what the next line is for.
    CheckAct3Finished(ssr);
    ssr.Execute();
  }

  private void OnDestroy() {
    Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
  }

  /// <summary>
  /// Any of these three quests may be the one that changes the witch, so each reloads her.
  /// </summary>
  private void OnQuestCompleted(QuestMessageArgs args) {
    // If relevant quest has opened Hellehemels... force her actorLoader to validate
    if (args.quest.Id == (int)QuestId.QA3_RestoreTimeline ||
      args.quest.Id == (int)QuestId.QA3_MakeCakeDons ||
      args.quest.Id == (int)QuestId.QA3_CreateBackups) {
      ForceLoaderHellehemels();
    }

    if (args.quest.Id == (int)AssociatedQuest) {
      Actions.PressedButtonAction("FogFighter");
    }
  }

  private void OnSceneLoaded(string scene) {
    // Make Olok Is Popper quest auto completes once you're in act 4
    if (GameController.Story.CurrentAct > 3) {
      var ssr = new StateSaveRequest();
      GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA3_MakeOlokIsPopper.MadeOlokIsPopper, ssr);
      ssr.Execute();
    }
  }

  private void OnDialogFinished(DialogMessageArgs args) {
    if (args.dialog != DialogNames.QA3_HeksStartCutsceneDia)
      return;

    CheckAct3Finished(args.ssr);
  }

  /// <summary>
  /// Both guards are needed: the start dialog must be done, and once act 4 is reached the act 3
  /// cutscene must not play again.
  /// </summary>
  private void CheckAct3Finished(StateSaveRequest ssr) {
    if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_HeksStartCutsceneDia))
      return;

    if (GameController.Story.CurrentAct > 3)
      return;

    GameController.Story.SetActFinished(3, ssr);
    UIController.StartCutscene(GlobalNames.QuestieAct3CutsceneName, GlobalNames.QuestieKwoetTowerExterior, "GameStarter", false);
  }

  private void OnCutsceneEnded(string cutscenename) {
    // Only the act 3 cutscene counts; its end completes the quest condition.
    if (cutscenename != GlobalNames.QuestieAct3CutsceneName)
      return;
    var ssr = new StateSaveRequest();
    GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA3_MakeOlokIsPopper.MadeOlokIsPopper, ssr);
    ssr.Execute();
  }

  private void OnTimelocksUpdated() {
    if (!IsTimelockPassed)
      return;

    Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
    ForceLoaderHellehemels();
  }

  private static void ForceLoaderHellehemels() {
    GameController.Story.ActorMan.FindActorByObjectId(ActorId.HeksHellehemels).ForceLoaderCheck(); // Tell Heks to be her temporal normal self
  }
}
