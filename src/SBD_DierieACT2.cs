/*
 * Drives the story state of one act-two zoo scene. It finds the scene's characters and props by
 * hierarchy path and wires pointer clicks to handler methods by name. Each character has a small
 * state that decides whether a click starts a dialog, shows a oneliner balloon or does nothing.
 * Start registers with the GameController and runs DoInit, which waits for story data, runs the
 * Init methods to locate objects and then calls UpdateStates once. UpdateStates derives every
 * state from quest, dialog and sceneState progress, and it runs again when quests change, selected
 * dialogs end, a sprocket is placed or the oven mitts timelock passes. Changes are collected in
 * one StateSaveRequest that the caller executes afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Registered as a loadable in Start; IsLoadableLoaded reports true only once DoInit has run to its
/// end.
/// </summary>
public class SBD_DierieACT2 : MonoBehaviour, ISceneLoadable {
  public static readonly String DialogPortraitsPath = "Story/DialogPortraits";
  /// <summary>
  /// Object ids used for ActorManager and BackPack lookups; RingObjectId is also the only item
  /// Gust's BackpackItemTarget accepts.
  /// </summary>
  static readonly int GiftListId = 174;
  static readonly int RingObjectId = 148;
  static readonly int OvenMittsId = 119;
  /// <summary>
  /// Object ids of the four sprockets; SetNeelState filters these down to the ones whose actor name
  /// is not yet in sceneState's sprocketsInserted array before handing them to the wheel target.
  /// </summary>
  static readonly int[] SprocketIds = { 168, 169, 170, 171 };
  /// <summary>
  /// When the sprocketsInserted array reaches this length, OnSprocketPlaced completes the
  /// FreedHippo condition.
  /// </summary>
  static readonly int NrSprocketsToApply = 4;
  /// <summary>
  /// Snake game levels are named SnakeGamePrefix plus 1 up to this count; a random one is picked
  /// once the ring quest is complete.
  /// </summary>
  static readonly int NrSnakeLevels = 3;
  /// <summary>
  /// Oneliner counts handed to the lion's OnelinerOnClick, switched together with the prefixes by
  /// SetNeelState.
  /// </summary>
  static readonly int DiggingFemlionOnelinerCount = 3;
  static readonly int DefaultFemlionOnelinerCount = 4;
  /// <summary>
  /// Click handlers that receive a sender ignore clicks on objects farther than this from the
  /// player.
  /// </summary>
  static readonly int InteractionDistance = 7;

  /// <summary>
  /// Order matters: index 0 is the gorilla that takes the ring and starts the ring delivery dialog;
  /// both names are also child names under GorillaPath and suffixes of the animator triggers.
  /// </summary>
  static readonly String[] GorillaNames = { "Gust", "Gusta" };
  static readonly String OnelinerAnchorName = "OnelinerAnchor";
  /// <summary>
  /// Child names under the meercat container; SetMeercatState activates the one matching the state,
  /// and the audio spawner child is skipped when behaviours are added.
  /// </summary>
  static readonly String MeercatJokeParentName = "Grappenmakers";
  static readonly String MeercatPanicParentName = "Paniek";
  static readonly String MeercatAudioSpawnerName = "MeercatAudioSpawners";
  static readonly String GorillaUseTargetName = "GorillaUseTarget";
  static readonly String SprocketActorName = "Sprocket";
  static readonly String TrojanUseTargetName = "TrojanUseTarget";
  static readonly String TrojanWheelName = "TrojanHorseWheel";
  /// <summary>
  /// Three plank variants on the horse model; SetNeelState keeps exactly one of them active
  /// depending on NeelState.
  /// </summary>
  static readonly String TrojanWindowOpenName = "Trojan_Horse_WindowPlanksLoose";
  static readonly String TrojanWindowDiscoverName = "Trojan_Horse_WindowPlanks";
  static readonly String TrojanWindowClosedName = "Trojan_Horse_WindowPlanks2";
  static readonly String EsmeraldaName = "NPC_Kameleon";
  static readonly String SjarelGameSpawnName = "SjarelGameSpawn";

  static readonly String MeercatIntroContainerPath = "Story/Intro";
  static readonly String MeercatContainerPath = "Story/Stokstaartjes";
  static readonly String MeercatIntroFinishedPath = "Story/Stokstaartjes/Grappenmakers/groep Intro";
  static readonly String FemlionDiggingPath = "Story/Femlion/NPC_FemLion";
  static readonly String QuestHippoPath = "Story/Hippos/Nijl";
  static readonly String NeelPath = "Story/Hippos/Neel";
  static readonly String NeelFreeSpawnPath = "Story/Hippos/NeelFreeSpawn";
  static readonly String NeelGatekeeperSpawnPath = "Story/Hippos/NeelGatekeeperSpawn";
  static readonly String NeelInHorseSpawnPath = "Story/Hippos/NeelInHorseSpawn";
  static readonly String NeelHidingSpawnPath = "Story/Hippos/NeelHidingSpawn";
  static readonly String NeelFindColliderPath = "Story/Hippos/FindNeelCollider";
  static readonly String QuestBearPath = "Story/Bears/QuestBear";
  static readonly String GorillaPath = "Story/Gorillas";
  static readonly String SjarelPath = "Story/Snakes/Sjarel";
  static readonly String SjarelFriendPath = "Story/Snakes/NPC_Snake";
  /// <summary>
  /// Ring and tire sit on the same neck bone; SetSjarelState shows the ring until the ring quest is
  /// complete and the tire after that unless the game was won.
  /// </summary>
  static readonly String SjarelRingPath = "Story/Snakes/Sjarel/MagicBone/p-catcher-neck/b-neck-1/b-neck-2/Ring";
  static readonly String SjarelTirePath = "Story/Snakes/Sjarel/MagicBone/p-catcher-neck/b-neck-1/b-neck-2/Tire";
  static readonly String TrojanHorsePath = "Cages/Zebras/TrojanHorse";
  static readonly String TrojanHorseWindowPartsParent = "Cages/Zebras/TrojanHorse/TrojanHorse";
  static readonly String TalkativePath = "Story/Talkative";
  static readonly String ToACT3Path = "Story/ToACT3";

  static readonly String SnakeGamePrefix = "Bibberspel_Snake";
  /// <summary>
  /// Appended to a sprocket actor's name to form the spawn point used when the sprocket becomes
  /// collectible.
  /// </summary>
  static readonly String UnlockedSprocketSuffix = "UnlockedSpawn";
  static readonly String SjarelSleepAnim = "Sleeping";
  static readonly String SjarelAwakeAnim = "Awake";
  static readonly String FemlionIdleAnim = "Idle1";
  static readonly String FemlionDigAnim = "Digging";
  /// <summary>
  /// Gorilla animator triggers are one of these prefixes followed by the gorilla's own name, e.g.
  /// IdleMad plus Gust gives IdleMadGust.
  /// </summary>
  static readonly String GorillaIdleMadAnim = "IdleMad";
  static readonly String GorillaIdleSweetAnim = "IdleSweet";
  /// <summary>
  /// Fallback dialog name is the talkative object's name plus this suffix, used when neither it nor
  /// a parent has an SBD_Talkative_Act2.
  /// </summary>
  static readonly String TalkativeDiagSuffix = "HookCont";

  /// <summary>
  /// Oneliner key collections; the click handlers take a key with NextSentence or GetSentence when
  /// a character is in its oneliner state.
  /// </summary>
  static readonly OnelinerCollection BearOneliners =
    new OnelinerCollection(new[] {
        "oneliner_Bear_ChildrenAreAHandfull",
        "oneliner_Bear_SoTired", "oneliner_Bear_Cuties" });

  /// <summary>
  /// Two key groups, NoRing0 to NoRing3 and GotRing0 to GotRing4; OnGorillaClicked passes 0 while
  /// the gorillas are Arguing or FindOurRing and 1 otherwise.
  /// </summary>
  static readonly OnelinerCollection GustOneliners =
    new OnelinerCollection(new[] {
      Enumerable.Range(0, 4).Select(i => "oneliner_Gust_NoRing" + i).ToArray(),
      Enumerable.Range(0, 5).Select(i => "oneliner_Gust_GotRing" + i).ToArray()
    });

  static readonly OnelinerCollection GustaOneliners =
    new OnelinerCollection(new[] {
      Enumerable.Range(0, 4).Select(i => "oneliner_Gusta_NoRing" + i).ToArray(),
      Enumerable.Range(0, 5).Select(i => "oneliner_Gusta_GotRing" + i).ToArray()
    });

  /// <summary>
  /// Keys here run from 1 to 5, unlike the 0-based ranges of most other collections.
  /// </summary>
  static readonly OnelinerCollection SjarelOneliners =
    new OnelinerCollection(
      Enumerable.Range(1, 5).Select(i => "oneliner_SnakeSjarelA2_" + i).
        ToArray());

  static readonly OnelinerCollection SjarelFriendOneliners =
    new OnelinerCollection(
      Enumerable.Range(0, 5).Select(i => "oneliner_SnakeA2_" + i).ToArray());

  static readonly OnelinerCollection HippoOneliners =
    new OnelinerCollection(
      Enumerable.Range(0, 5).Select(i => "oneliner_HippoA2_" + i).ToArray());

  static readonly OnelinerCollection NeelOneliners =
    new OnelinerCollection(
      Enumerable.Range(1, 4).Select(i => "oneliner_Neel_A2Stuck" + i).ToArray());

  /// <summary>
  /// Group 0 holds the horse keys and group 1 the zebra keys, matching the index
  /// DoZebraOrHorseClicked passes.
  /// </summary>
  static readonly OnelinerCollection HorseOneliners =
    new OnelinerCollection(new[] {
      Enumerable.Range(0, 5).Select(i => "oneliner_HorseA2_" + i).ToArray(),
      Enumerable.Range(0, 5).Select(i => "oneliner_ZebraA2_" + i).ToArray()
    });

  static readonly String diggingFemlionOnelinerPrefix = "oneliner_FemLionDiggingA2_";
  static readonly String defaultFemlionOnelinerPrefix = "oneliner_FemLionA2_";
  /// <summary>
  /// Filled in InitNeel with each Animation on a direct child of the horse; OnSprocketPlaced plays
  /// the next clip on every one of them.
  /// </summary>
  List<Animation> trojanAnims = new List<Animation>();

  /// <summary>
  /// Each state enum starts with UNINITIALIZED, so the early-return equality check in the
  /// Set...State methods never matches on the first call and its visuals are always applied once.
  /// </summary>
  private enum MeercatState {
    UNINITIALIZED,
    Jokes,
    Panic
  }

  private enum HippoState {
    UNINITIALIZED,
    Diag,
    Oneliners
  }

  private enum BearState {
    UNINITIALIZED,
    ColdDiag,
    FireLightedDiag,
    Oneliners
  }

  private enum GorillaState {
    UNINITIALIZED,
    Arguing,
    FindOurRing,
    GiftInquiry,
    Oneliners
  }

  private enum SjarelState {
    UNINITIALIZED,
    SleepingInactive,
    SleepingStartGame,
    Awake
  }

  private enum SjarelFriendState {
    UNINITIALIZED,
    Diag,
    Oneliners
  }

  /// <summary>
  /// UpdateStates picks one of these from dialog and quest progress; InAct3 is also set directly
  /// when the final photo dialog ends on node 7.
  /// </summary>
  private enum NeelState {
    UNINITIALIZED,
    Hidden,
    ToBeFound,
    FoundOneliners,
    ThankPlayer,
    BridgeKeeper,
    InAct3
  }

  private enum HorseState {
    UNINITIALIZED,
    Diag,
    Oneliners
  }

  private enum EsmeraldaState {
    UNINITIALIZED,
    FirstDiag,
    Diag,
    Oneliners
  }

  private enum TalkativeState {
    UNINITIALIZED,
    Diag,
    Oneliners
  }

  /// <summary>
  /// Set only at the very end of DoInit and read through IsLoadableLoaded.
  /// </summary>
  bool initialized;
  MeercatState meercatState = MeercatState.UNINITIALIZED;
  GorillaState gorillaState = GorillaState.UNINITIALIZED;
  BearState bearState = BearState.UNINITIALIZED;
  HorseState horseState = HorseState.UNINITIALIZED;
  HippoState hippoState = HippoState.UNINITIALIZED;
  SjarelFriendState sjarelFriendState = SjarelFriendState.UNINITIALIZED;
  SjarelState sjarelState = SjarelState.UNINITIALIZED;
  NeelState neelState = NeelState.UNINITIALIZED;
  TalkativeState talkativeState = TalkativeState.UNINITIALIZED;
  EsmeraldaState esmeraldaState = EsmeraldaState.UNINITIALIZED;

  /// <summary>
  /// Per-scene saved values such as flags, the sprocketsInserted array and quest nav icons; after
  /// changing it the code adds it to the current StateSaveRequest.
  /// </summary>
  SceneState sceneState;
  /// <summary>
  /// Portrait textures passed to every StartDialog call, filled near the end of DoInit.
  /// </summary>
  Dictionary<String, Texture2D> dialogParams;

  /// <summary>
  /// The scene parameter cast to EarringGameParams in InitSnakes; null when that parameter is
  /// absent or of another type, which SjarelIsAsleep treats as asleep.
  /// </summary>
  EarringGameParams snakeGameResult;
  /// <summary>
  /// Both are looked up the first time a dialog ends and then reused.
  /// </summary>
  Actor giftList;
  Quest otherDragonGifts;

  /// <summary>
  /// Actors with state ids sprocket3 and sprocket4, which SetNeelState respawns as collectibles
  /// while they are neither collected nor completed.
  /// </summary>
  List<Actor> stuckSprocketActors;
  /// <summary>
  /// Lazy LINQ query over the actors Sprocket1 to Sprocket4, looked up again each time it is
  /// enumerated.
  /// </summary>
  IEnumerable<Actor> sceneSprocketActors;
  IEnumerable<GameObject> gorillas;
  IEnumerable<GameObject> esmeraldas;
  IEnumerable<GameObject> talkativeAnimals;

  GameObject introParent;
  GameObject introFinishedGroup;
  GameObject questHippo;
  GameObject questBear;
  GameObject sjarel;
  GameObject sjarelFriend;
  GameObject sjarelRing;
  GameObject sjarelTire;
  GameObject neel;
  GameObject trojanParent;
  GameObject trojanWheel;
  GameObject trojanOpenPlanks;
  GameObject trojanClosedPlanks;
  GameObject trojanToDiscoverPlanks;
  GameObject findNeelCollider;
  GameObject diggingFemlion;

  GameObject ToACT3;
  GameObject horse;
  GameObject zebra;

  /// <summary>
  /// Cached on the first SetMeercatState call.
  /// </summary>
  Transform meercatContainer;
  Transform neelGatekeeperSpawn;
  /// <summary>
  /// Ensure behaviours are added only once per meercat group, even when the state flips between
  /// Jokes and Panic.
  /// </summary>
  bool initedJokeMeercats;
  bool initedPanicMeercats;
  /// <summary>
  /// InitSnakes sets this true; OnSjarelClicked clears it when it starts the snake game, after
  /// which companion clicks are ignored.
  /// </summary>
  bool sjarelCompanionClickable;
  /// <summary>
  /// Guards UpdateStates: OnEnable registers quest listeners before Start, so messages can arrive
  /// before DoInit has found the scene objects.
  /// </summary>
  bool animalsInitialized;

  /// <summary>
  /// Asks the TimelockManager about the DA2_Ovenmitts timelock; OnEnable uses it to decide whether
  /// to listen for timelock updates.
  /// </summary>
  private bool IsTimelockPassed {
    get {
      return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(
          TimeLockId.DA2_Ovenmitts);
    }
  }

  public bool IsLoadableLoaded { get { return initialized; } }

  public bool UnregisterWhenFinished { get { return true; } }

  /// <summary>
  /// True only if a snake game result came back and reports a win.
  /// </summary>
  bool WonSnakeGame {
    get {
      return snakeGameResult != null && snakeGameResult.HasWon;
    }
  }

  /// <summary>
  /// Sjarel counts as awake only after a game result that is neither won nor cancelled; with no
  /// result at all it counts as asleep.
  /// </summary>
  bool SjarelIsAsleep {
    get {
      return snakeGameResult == null || snakeGameResult.HasWon ||
             snakeGameResult.HasBeenCancelled;
    }
  }

  void Start() {
    MonoSingleton<GameController>.Instance.RegisterLoadable(this);
    StartCoroutine(DoInit());
  }

  IEnumerator DoInit() {
    // Waits one frame at a time until the story state is loaded and actors have started, because
    // the Init methods query quests, dialogs and actors.
    while(!GameController.Story.IsStoryStateLoaded ||
        !GameController.Story.ActorMan.AreActorsStarted) {
      yield return null;
    }

    sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
    // One save request collects every change made during initialization and is executed once after
    // the first UpdateStates.
    StateSaveRequest ssr = new StateSaveRequest();

    // All Init methods must run before UpdateStates, since the Set...State methods use the objects
    // found here; InitSnakes and InitHippo take the request because they may record quest progress
    // or nav icons.
    InitSnakes(ssr);
    InitHippo(ssr);
    InitBear();
    InitGorillas();
    InitZebraAndHorsie();
    InitNeel();
    InitEsmeralda();
    InitTalkatives();

    InitToACT3();

    // Only from here on does UpdateStates do any work.
    animalsInitialized = true;
    UpdateStates(ssr);
    ssr.Execute();

    // The coroutine runs to its first wait and then returns here, so dialogParams is set before
    // the delayed intro dialog starts.
    StartCoroutine(InitIntroMeercats());

    dialogParams = GameObject.Find(DialogPortraitsPath).
      GetComponent<DialogPortraitContainer>().AsDictionary;

    initialized = true;
  }

  /// <summary>
  /// The act-three exit stays hidden while the story is in act 2 or earlier.
  /// </summary>
  void InitToACT3() {
    ToACT3 = GameObject.Find(ToACT3Path);
    if(ToACT3 != null && GameController.Story.CurrentAct <= 2) {
      ToACT3.SetActive(false);
    }
  }

  /// <summary>
  /// Recomputes every character's state from quests, dialogs and sceneState. Most Set...State
  /// methods return early when the state is unchanged, so calling this repeatedly mainly touches
  /// what moved.
  /// </summary>
  void UpdateStates(StateSaveRequest ssr) {
    if(!animalsInitialized) {
      return;
    }

    QuestManager qm = GameController.Story.QuestMan;
    // Horses and zebra talk while any of the three named quests is active; the hippo drops to
    // oneliners only after FindHippopotamus is complete and neither OtherDragonGifts nor
    // FindGorillaRing is active.
    DialogManager dm = GameController.Story.DialogMan;

    // Horses and zebra
    SetHorseAndZebraState(qm.IsActive(QuestId.DA2_FindHippopotamus) ||
        qm.IsActive(QuestId.DA2_FindGorillaRing) ||
        qm.IsActive(QuestId.DA2_OtherDragonGifts) ?
      HorseState.Diag :
        HorseState.Oneliners);

    // Hippos
    SetHippoState(qm.IsCompleted(QuestId.DA2_FindHippopotamus) &&
        !qm.IsActive(QuestId.DA2_OtherDragonGifts) &&
        !qm.IsActive(QuestId.DA2_FindGorillaRing) ?
      HippoState.Oneliners :
        HippoState.Diag);

    // Neel's state is a chain: Hidden until the zebra or horse dialog set TalkedAboutNeel,
    // ToBeFound until the meercat help dialog ends, FoundOneliners until FreeHippopotamus
    // completes, ThankPlayer until the thank-you dialog ends, then BridgeKeeper; act 3 and later
    // skip the chain.
    if(GameController.Story.CurrentAct > 2) {
      SetNeelState(NeelState.InAct3, ssr);
    } else {
      // Both TalkedAboutNeel flags are read from the saved dialog states; either one being true is
      // enough to leave Hidden.
      if(!((StoryState)dm.GetDialogState(DialogNames.DA2M4_ZebraOverNeel)).
            GetBool("TalkedAboutNeel") &&
          !((StoryState)dm.GetDialogState(DialogNames.DA2M4_PaardOverNeel)).
            GetBool("TalkedAboutNeel")) {
        SetNeelState(NeelState.Hidden, ssr);
      } else {
        if(!dm.IsDialogFinished(DialogNames.DA2M5_HelpNeelStokstaartjes)) {
          SetNeelState(NeelState.ToBeFound, ssr);
        } else {
          if(!qm.IsCompleted(QuestId.DA2_FreeHippopotamus)) {
            SetNeelState(NeelState.FoundOneliners, ssr);
          } else {
            if(!dm.IsDialogFinished(DialogNames.DA2M5_NeelBedankt)) {
              SetNeelState(NeelState.ThankPlayer, ssr);
            } else {
              SetNeelState(NeelState.BridgeKeeper, ssr);
            }
          }
        }
      }
    }

    // Bears
    if(!qm.IsCompleted(QuestId.DA2_MakeFire)) {
      // The bears want fire until MakeFire is complete, then thank the player until
      // OtherDragonGifts is complete, and then only show oneliners.
      SetBearState(BearState.ColdDiag);
    } else {
      SetBearState(qm.IsCompleted(QuestId.DA2_OtherDragonGifts) ?
        BearState.Oneliners :
          BearState.FireLightedDiag);
    }

    // Gorilla
    if(!qm.IsCompleted(QuestId.DA2_FetchGorillaRing)) {
      // Until the ring is fetched the gorillas argue, or ask for their ring once the ring mission
      // dialog has ended; afterwards they ask about gifts while OtherDragonGifts is active.
      SetGorillaState(dm.IsDialogFinished(DialogNames.DA2M1_RingMissie) ?
        GorillaState.FindOurRing :
          GorillaState.Arguing);
    } else {
      SetGorillaState(qm.IsActive(QuestId.DA2_OtherDragonGifts) ?
        GorillaState.GiftInquiry :
        GorillaState.Oneliners);
    }

    // Sjarel friend
    SetSjarelFriendState(WonSnakeGame &&
      !GameController.Story.QuestMan.IsActive(QuestId.DA2_OtherDragonGifts)
      ? SjarelFriendState.Oneliners
      : SjarelFriendState.Diag);

    // Sjarel
    if(!dm.IsDialogFinished(DialogNames.DA2M1_1_1_SlangenHebbenRing) ||
      WonSnakeGame) {
      // Sjarel sleeps without reacting until the companion's ring dialog ends, and again after a
      // won game; in between it offers the game while asleep and shows oneliners when awake.
      SetSjarelState(SjarelState.SleepingInactive, ssr);
    } else {
      if(SjarelIsAsleep) {
        SetSjarelState(SjarelState.SleepingStartGame, ssr);
      } else {
        SetSjarelState(SjarelState.Awake, ssr);
      }
    }

    // Talkatives
    SetTalkativeState(qm.IsActive(QuestId.DA2_FindGorillaRing) ||
        qm.IsActive(QuestId.DA2_OtherDragonGifts) ?
      TalkativeState.Diag :
        TalkativeState.Oneliners);

    // Esmerelda
    if(!qm.IsActive(QuestId.DA2_UniqueDragonGift) ||
        sceneState.GetBool("ovenmittsarrived")) {
      // Esmeralda has only oneliners unless UniqueDragonGift is active and the mitts have not
      // arrived; within that window the first dialog comes before the regular one.
      SetEsmeraldaState(EsmeraldaState.Oneliners, ssr);
    } else {
      if(!dm.IsDialogFinished(DialogNames.DA2M2_1_EsmeraldaFirst)) {
        SetEsmeraldaState(EsmeraldaState.FirstDiag, ssr);
      } else {

        // Once the first Esmeralda dialog has ended, OtherDragonGifts is assigned if needed and
        // the gift list is handed out while the quest is open and the list is not already carried.
        if(!qm.IsAssigned(QuestId.DA2_OtherDragonGifts)) {
          qm.AssignQuest(QuestId.DA2_OtherDragonGifts, ssr);
        }
        BackPack bp = GameController.Story.BackPack;

        if(!qm.IsCompleted(QuestId.DA2_OtherDragonGifts) &&
            !bp.ContainsActorByObjectId(GiftListId)) {
          GameController.Story.ActorMan.FindActorByObjectId(GiftListId).
            AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }

        SetEsmeraldaState(EsmeraldaState.Diag, ssr);
      }
    }

    // Meercats
    SetMeercatState(qm.IsActive(QuestId.DA2_FreeHippopotamus) ?
      MeercatState.Panic :
        MeercatState.Jokes);
  }

  /// <summary>
  /// Listeners follow enable and disable; the timelock listener is added only while the timelock
  /// has not passed, and OnTimelockPurchased removes it.
  /// </summary>
  void OnEnable() {
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded,
      OnDialogFinished);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned,
      OnQuestUpdated);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated,
      OnQuestUpdated);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted,
      OnQuestUpdated);
    if(!IsTimelockPassed) {
      Messenger.AddListener(Messages.UnlockedTimelocksUpdated,
          OnTimelockPurchased);
    }
  }

  void OnDisable() {
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded,
      OnDialogFinished);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned,
      OnQuestUpdated);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated,
      OnQuestUpdated);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted,
      OnQuestUpdated);
    Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated,
        OnTimelockPurchased);
  }

  /// <summary>
  /// Does nothing until the oven mitts timelock has passed; then it stops listening and, if the
  /// Esmeralda shop lacks the mitts, puts them on sale, sets ovenmittsarrived and reruns
  /// UpdateStates, which moves Esmeralda to oneliners.
  /// </summary>
  void OnTimelockPurchased() {
    if(!IsTimelockPassed) {
      return;
    }
    Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated,
        OnTimelockPurchased);
    Actor ovenMitsActor = GameController.Story.ActorMan
        .FindActorByObjectId(ActorId.OvenMitts);
    var shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
    // A shop that already stocks the mitts is left unchanged and the flag is not set here.
    if (shop.ContainsActorByObjectId(ActorId.OvenMitts)) {
      return;
    }
    var ssr = new StateSaveRequest();
    shop.SetForSale(ovenMitsActor, ssr);
    sceneState.SetBool("ovenmittsarrived", true);
    ssr.Add(sceneState);
    UpdateStates(ssr);
    ssr.Execute();
  }

  /// <summary>
  /// Several dialogs get their own follow-up, a fixed list reruns UpdateStates, and after every
  /// dialog the checked gift-list entries complete their conditions.
  /// </summary>
  void OnDialogFinished(DialogMessageArgs args) {
    if(args.dialog == DialogNames.DA2INTRO_WelkomSpeler) {
      OnDA2INTRO_Finished();
    }
    if(args.dialog == DialogNames.DA2M5_NeelCadeauFotoCheck) {
      OnDA2M5_NeelCadeauFotoCheck_Finished(args);
    }
    if(args.dialog == DialogNames.DA2M2_1_EsmeraldaKoopCadeau) {
      OnDA2M2_1_EsmeraldaKoopCadeau_Finished(args);
    }
    if(args.dialog == DialogNames.DA2M2_KosmonNodigtUitUseIconGust) {
      OnGaveGorillaRingDialog_Finished(args.ssr);
    }

    // These dialogs change inputs UpdateStates reads directly; quest changes reach it through
    // OnQuestUpdated instead.
    if(args.dialog == DialogNames.DA2M1_RingMissie ||
        args.dialog == DialogNames.DA2M1_1_1_SlangenHebbenRing ||
        args.dialog == DialogNames.DA2M4_ZebraOverNeel ||
        args.dialog == DialogNames.DA2M4_PaardOverNeel ||
        args.dialog == DialogNames.DA2M5_HelpNeelStokstaartjes ||
        args.dialog == DialogNames.DA2M2_1_EsmeraldaFirst ||
        args.dialog == DialogNames.DA2M5_NeelBedankt) {
      UpdateStates(args.ssr);
    }

    // Removes the hippo nav icon that InitHippo added once the hippo dialog has been heard.
    if(args.dialog == DialogNames.DA2M4_NijlpaardenOverNeel) {
      sceneState.RemoveQuestNavIcon(QuestId.DA2_FindHippopotamus,
          QuestNavInfo.QuestIconType.QuestGiver, "navpoint54");
      args.ssr.Add(sceneState);
    }

    // If otherDragonGifts is active, we should complete conditions if the
    // player has the checklist and talked to the corresponding character
    QuestManager qm = GameController.Story.QuestMan;
    if(otherDragonGifts == null) {
      otherDragonGifts = qm.GetQuest(QuestId.DA2_OtherDragonGifts);
    }
    if(giftList == null) {
      giftList = GameController.Story.ActorMan
          .FindActorByObjectId(GiftListId);
    }
    // The checklist maps condition ids to values; an entry whose number is 1 and whose condition
    // is still open gets completed, so an entry set to 1 during this dialog is completed now and
    // filtered out on later calls.
    IEnumerable<string> completeableConditions = giftList.State
        .GetObject("checklist").Where(kvp => kvp.Value.Number == 1
        && !otherDragonGifts.HasCompletedCondition(kvp.Key)).Select(
            kvp => kvp.Key);
    foreach(string conditionID in completeableConditions) {
      qm.CompleteCondition(QuestId.DA2_OtherDragonGifts, conditionID,
          args.ssr);
    }

  }

  /// <summary>
  /// Handles items used on Gust or on the horse wheel, the two objects given a BackpackItemTarget
  /// whose itemPickedTarget is this object.
  /// </summary>
  void OnItemPicked(ItemPickedParams ipp) {
    if(ipp.targetObject.name == GorillaNames[0]) {
      GameController.Story.DialogMan.StartDialog(
        DialogNames.DA2M2_KosmonNodigtUitUseIconGust,
        dialogParams);
    }

    if(ipp.targetObject.name == TrojanWheelName) {
      OnSprocketPlaced(ipp);
    }
  }

  void OnQuestUpdated(QuestMessageArgs args) {
    UpdateStates(args.ssr);
  }

  void AddButtonMessage(Transform t, String function) {
    AddButtonMessage(t.gameObject, function);
  }

  /// <summary>
  /// Clicks reach the handlers by name: a new EventTrigger on the object sends the named message to
  /// this component's GameObject on pointer down, passing the raycast hit object, so the handlers
  /// receive the object that was actually hit.
  /// </summary>
  void AddButtonMessage(GameObject o, String function) {
    EventTrigger eventTrigger = o.gameObject.AddComponent<EventTrigger>();

    EventTrigger.Entry pointerDown = new EventTrigger.Entry {
        eventID = EventTriggerType.PointerDown
    };
    pointerDown.callback.AddListener((eventData) => {
      PointerEventData ped = eventData as PointerEventData;
      gameObject.SendMessage(function, ped.pointerPressRaycast.gameObject);
    });
    eventTrigger.triggers = new List<EventTrigger.Entry>();
    eventTrigger.triggers.Add(pointerDown);
  }

  /// <summary>
  /// The intro meercats show only until the welcome dialog ends. On the intro run this assigns two
  /// act-one quests in their own save request, suspends the player, hides the finished-intro group
  /// and starts the welcome dialog two seconds later.
  /// </summary>
  IEnumerator InitIntroMeercats() {
    bool isIntro = !GameController.Story.DialogMan.IsDialogFinished(
        DialogNames.DA2INTRO_WelkomSpeler);

    introParent = GameObject.Find(MeercatIntroContainerPath);

    introParent.SetActive(isIntro);

    if(!isIntro) {
      yield break;
    }

    StateSaveRequest req = new StateSaveRequest();
    QuestManager qm = GameController.Story.QuestMan;
    qm.AssignQuest(QuestId.DA1_FindMonkeyPicture, req);
    qm.AssignQuest(QuestId.DA1_ReturnBinoculars, req);
    req.Execute();
    MonoSingleton<GameController>.Instance.PlayerController.Suspend();

    introFinishedGroup = GameObject.Find(MeercatIntroFinishedPath);
    introFinishedGroup.SetActive(false);

    yield return new WaitForSeconds(2f);

    GameController.Story.DialogMan.StartDialog(
        DialogNames.DA2INTRO_WelkomSpeler, dialogParams);
  }

  /// <summary>
  /// Relies on introFinishedGroup having been found by InitIntroMeercats, which happens only on the
  /// intro run that starts this dialog.
  /// </summary>
  void OnDA2INTRO_Finished() {
    introParent.SetActive(false);
    introFinishedGroup.SetActive(true);
    MonoSingleton<GameController>.Instance.PlayerController.Resume();
  }

  /// <summary>
  /// Activates the child group for the state and hides the other children. Behaviours are added
  /// once per group: joke meercats are grandchildren below each non-audio subgroup, while panic
  /// meercats are direct children.
  /// </summary>
  void SetMeercatState(MeercatState state) {
    if(meercatState == state) {
      return;
    }
    meercatState = state;
    if(meercatContainer == null) {
      meercatContainer = GameObject.Find(MeercatContainerPath).transform;
    }

    foreach(Transform t in meercatContainer) {
      bool activateJokes = state == MeercatState.Jokes &&
        t.name == MeercatJokeParentName;
      bool activatePanic = state == MeercatState.Panic &&
        t.name == MeercatPanicParentName;
      t.gameObject.SetActive(activateJokes || activatePanic);

      IEnumerable<Transform> children;
      if(activateJokes && !initedJokeMeercats) {
        children = t.Cast<Transform>().Where(
            tr => tr.name != MeercatAudioSpawnerName).SelectMany(
            tr => tr.Cast<Transform>());
        foreach(Transform child in children) {
          AddMeercatBehaviour(child, true);
        }
        initedJokeMeercats = true;
      }

      if(activatePanic && !initedPanicMeercats) {
        children = t.transform.Cast<Transform>().
          Where(tr => tr.name != MeercatAudioSpawnerName);
        foreach(Transform child in children) {
          AddMeercatBehaviour(child, false);
        }
        initedPanicMeercats = true;
      }
    }

    // Rescans the pathfinding graph after the set of active meercat objects has changed.
    AstarPath.active.Scan();
  }

  void AddMeercatBehaviour(Transform meercat, bool jokeMode) {
    SBD_Meercat_Act2 meercatBehaviour =
      meercat.gameObject.AddComponent<SBD_Meercat_Act2>();
    meercatBehaviour.target = gameObject;
    meercatBehaviour.jokeMode = jokeMode;
  }

  /// <summary>
  /// Adds the FindHippopotamus nav icon once, while the hippo dialog is unheard and no icon for
  /// that quest exists yet.
  /// </summary>
  void InitHippo(StateSaveRequest ssr) {
    questHippo = GameObject.Find(QuestHippoPath);
    if(questHippo.GetComponent<ActorHighlight>() == null) {
      questHippo.AddComponent<ActorHighlight>();
    }
    AddButtonMessage(questHippo, "OnHippoClicked");

    if(!GameController.Story.DialogMan.IsDialogFinished(
        DialogNames.DA2M4_NijlpaardenOverNeel) &&
        !sceneState.HasQuestNavIcon(QuestId.DA2_FindHippopotamus)) {
      sceneState.AddQuestNavIcon(QuestId.DA2_FindHippopotamus,
          QuestNavInfo.QuestIconType.QuestGiver, "navpoint54");
      ssr.Add(sceneState);
    }
  }

  /// <summary>
  /// In Diag the highlight is on; in Oneliners the OnelinerOnClick component is enabled instead.
  /// </summary>
  void SetHippoState(HippoState state) {
    if(hippoState == state) {
      return;
    }
    hippoState = state;

    questHippo.GetComponent<ActorHighlight>().enabled =
      state == HippoState.Diag;

    questHippo.GetComponent<OnelinerOnClick>().enabled =
      state != HippoState.Diag;
  }

  void OnHippoClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.
      Instance.Player.transform.position, sender.transform.position) >
      InteractionDistance) {
      return;
    }
    if(hippoState == HippoState.Oneliners) {
      if(sender.GetComponent<OnelinerOnClick>().enabled) {
        return;
      }
      UGUIBalloonController.RemoveBalloons(questHippo);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          questHippo,
          HippoOneliners.NextSentence,
          OnelinerAnchorName));
    } else {
      GameController.Story.DialogMan.StartDialog(
          DialogNames.DA2M4_NijlpaardenOverNeel, dialogParams);
    }
  }

  void InitBear() {
    questBear = GameObject.Find(QuestBearPath);
    if(questBear.GetComponent<ActorHighlight>() == null) {
      questBear.AddComponent<ActorHighlight>();
    }
    AddButtonMessage(questBear, "OnBearClicked");
  }

  /// <summary>
  /// No early return, so the highlight is recomputed on every UpdateStates. Because &amp;&amp;
  /// binds tighter than ||, this reads as ColdDiag, or FireLightedDiag while FindGorillaRing or
  /// OtherDragonGifts is active.
  /// </summary>
  void SetBearState(BearState state) {
    bearState = state;

    QuestManager qm = GameController.Story.QuestMan;
    bool showExclamationMark = bearState == BearState.ColdDiag ||
        bearState == BearState.FireLightedDiag &&
        (qm.IsActive(QuestId.DA2_FindGorillaRing) ||
        qm.IsActive(QuestId.DA2_OtherDragonGifts));

    questBear.GetComponent<ActorHighlight>().enabled = showExclamationMark;
  }

  void OnBearClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.
      Instance.Player.transform.position, sender.transform.position) >
      InteractionDistance) {
      return;
    }
    if(bearState == BearState.ColdDiag) {
      GameController.Story.DialogMan.StartDialog(DialogNames.
        DA2M3_BerenWillenVuur, dialogParams);
    } else if (bearState == BearState.FireLightedDiag) {
      GameController.Story.DialogMan.StartDialog(DialogNames.
          DA2M3_BerenDankVoorVuur, dialogParams);
    } else {
      UGUIBalloonController.RemoveBalloons(sender);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          sender,
          BearOneliners.NextSentence,
          OnelinerAnchorName));
    }
  }

  /// <summary>
  /// A lazy query, so each enumeration runs GameObject.Find again for both names.
  /// </summary>
  void InitGorillas() {
    gorillas = GorillaNames.Select(
        n => GameObject.Find(GorillaPath + "/" + n));

    foreach(GameObject g in gorillas) {
      AddButtonMessage(g, "OnGorillaClicked");

      if(g.GetComponent<ActorHighlight>() == null) {
        g.AddComponent<ActorHighlight>();
      }
    }
  }

  /// <summary>
  /// Sets the mad idle trigger while Arguing or FindOurRing and the sweet one otherwise, and
  /// highlights only during GiftInquiry.
  /// </summary>
  void SetGorillaState(GorillaState state) {
    if(gorillaState == state) {
      return;
    }
    gorillaState = state;

    foreach(GameObject g in gorillas) {
      string prefix = gorillaState == GorillaState.Arguing ||
          gorillaState == GorillaState.FindOurRing ?
        GorillaIdleMadAnim : GorillaIdleSweetAnim;
      g.GetComponent<Animator>().SetTrigger(prefix + g.name);
      g.GetComponent<ActorHighlight>().enabled = gorillaState ==
        GorillaState.GiftInquiry;

      // Only Gust needs a backpack item target, Gusta doesn't
      BackpackItemTarget bit = g.GetComponent<BackpackItemTarget>();
      // Gust keeps a BackpackItemTarget only during FindOurRing: it is created once with a 4 unit
      // icon distance, re-initialized for the ring id, and destroyed in any other state.
      if(g.name == GorillaNames[0]) {
        if(gorillaState == GorillaState.FindOurRing) {
          if(bit == null) {
            bit = g.AddComponent<BackpackItemTarget>();
            bit.itemPickedTarget = gameObject;
            bit.showIconDistance = 4.0f;
          }
          bit.Init(g.FindChild(GorillaUseTargetName).transform, RingObjectId);
        } else if(bit != null) {
          Destroy(bit);
        }
      }
    }
  }

  /// <summary>
  /// GiftInquiry starts the gift dialog; any other state shows a oneliner from Gust's or Gusta's
  /// collection, chosen by the clicked object's name.
  /// </summary>
  void OnGorillaClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
          transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    if(gorillaState == GorillaState.GiftInquiry) {
      GameController.Story.DialogMan.StartDialog(DialogNames.
          DA2M2_1_1_GorillasKochtenTutje, dialogParams);
    } else {
      UGUIBalloonController.RemoveBalloons(sender);
      int idx = gorillaState == GorillaState.FindOurRing ||
          gorillaState == GorillaState.Arguing ? 0 : 1;
      String nextSentence = sender.name == GorillaNames[0] ?
        GustOneliners.GetSentence(idx) : GustaOneliners.GetSentence(idx);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          sender,
          nextSentence,
          OnelinerAnchorName));
    }
  }

  /// <summary>
  /// Runs after the ring delivery dialog: removes the first gorilla ring from the backpack, moves
  /// the nav icon from the ring target to the unique-gift target, completes DeliveredRing and
  /// assigns both gift quests, all in the dialog's save request.
  /// </summary>
  void OnGaveGorillaRingDialog_Finished(StateSaveRequest ssr) {
    BackPack bp = GameController.Story.BackPack;
    QuestManager qm = GameController.Story.QuestMan;

    Actor gorillaRing = bp.GetFirstActorByObjectId(ActorId.GorillaRing);
    bp.Remove(gorillaRing.Id, ssr);

    sceneState.RemoveQuestNavIcon(QuestId.DA2_FetchGorillaRing,
        QuestNavInfo.QuestIconType.QuestTarget, "navpoint53");
    sceneState.AddQuestNavIcon(QuestId.DA2_UniqueDragonGift,
        QuestNavInfo.QuestIconType.QuestTarget, "navpoint25");
    ssr.Add(sceneState);

    qm.CompleteCondition(QuestId.DA2_FetchGorillaRing,
        QuestConditions.DA2_FetchGorillaRing.DeliveredRing, ssr);
    qm.AssignQuest(QuestId.DA2_UniqueDragonGift, ssr);
    qm.AssignQuest(QuestId.DA2_DragonGift, ssr);
  }

  /// <summary>
  /// Reads the snake game result left as scene parameter. Any result finishes the FoundRing step
  /// and assigns the sleeping-snake quest; a win also gives the ring, completes GotRing and removes
  /// the snake nav icon.
  /// </summary>
  void InitSnakes(StateSaveRequest ssr) {
    snakeGameResult = MonoSingleton<GameController>.Instance.GetSceneParam()
      as EarringGameParams;

    QuestManager qm = GameController.Story.QuestMan;

    sjarelCompanionClickable = true;
    sjarelRing = GameObject.Find(SjarelRingPath);
    sjarelTire = GameObject.Find(SjarelTirePath);

    if(snakeGameResult != null && !qm.IsCompleted(QuestId.DA2_FindGorillaRing)) {
      qm.CompleteCondition(QuestId.DA2_FindGorillaRing,
        QuestConditions.DA2_FindGorillaRing.FoundRing, ssr);
      qm.AssignQuest(QuestId.DA2_SleepingSnakeRing, ssr);
    }

    if(WonSnakeGame && !qm.IsCompleted(QuestId.DA2_SleepingSnakeRing)) {
      Actor ringObj = GameController.Story.ActorMan
        .FindActorByObjectId(RingObjectId);
      ringObj.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
      qm.CompleteCondition(QuestId.DA2_SleepingSnakeRing,
        QuestConditions.DA2_SleepingSnakeRing.GotRing, ssr);
      sceneState.RemoveQuestNavIcon(QuestId.DA2_SleepingSnakeRing,
        QuestNavInfo.QuestIconType.QuestTarget, "navpoint50");
    }

    sceneState.SetBool("SnakeAwake", !SjarelIsAsleep);
    ssr.Add(sceneState);

    // Sleeping snake
    sjarel = GameObject.Find(SjarelPath);
    // Example: after a lost game SjarelIsAsleep is false, so SnakeAwake is saved as true and the
    // Awake animator bool is set.
    string sleepAnim = SjarelIsAsleep ? SjarelSleepAnim : SjarelAwakeAnim;
    sjarel.GetComponent<Animator>().SetBool(sleepAnim, true);

    if(sjarel.GetComponent<ActorHighlight>() == null) {
      sjarel.AddComponent<ActorHighlight>();
    }
    AddButtonMessage(sjarel, "OnSjarelClicked");

    // Snake friend
    sjarelFriend = GameObject.Find(SjarelFriendPath);
    AddButtonMessage(sjarelFriend, "OnSjarelCompanionClicked");
    if(sjarelFriend.GetComponent<ActorHighlight>() == null) {
      sjarelFriend.AddComponent<ActorHighlight>();
    }
  }

  void SetSjarelFriendState(SjarelFriendState state) {
    if(sjarelFriendState == state) {
      return;
    }
    sjarelFriendState = state;

    sjarelFriend.GetComponent<ActorHighlight>().enabled =
      state == SjarelFriendState.Diag;
  }

  /// <summary>
  /// Ring and tire visibility are refreshed on every call, before the early return, because the
  /// quest can complete while the state stays the same.
  /// </summary>
  void SetSjarelState(SjarelState state, StateSaveRequest ssr) {
    QuestManager qm = GameController.Story.QuestMan;
    // ring around neck
    sjarelRing.SetActive(!qm.IsCompleted(
          QuestId.DA2_SleepingSnakeRing));
    // tire instead of ring
    sjarelTire.SetActive(!WonSnakeGame && qm.IsCompleted(QuestId.DA2_SleepingSnakeRing));

    if(sjarelState == state) {
      return;
    }
    sjarelState = state;

    // The snake nav icon is added while the game is offered and the ring quest is open, and
    // removed whenever that quest is complete.
    if(sjarelState == SjarelState.SleepingStartGame &&
        !qm.IsCompleted(QuestId.DA2_SleepingSnakeRing)) {
      sceneState.AddQuestNavIcon(QuestId.DA2_SleepingSnakeRing,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint50");
    }
    if(qm.IsCompleted(QuestId.DA2_SleepingSnakeRing)) {
      sceneState.RemoveQuestNavIcon(QuestId.DA2_SleepingSnakeRing,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint50");
    }
    ssr.Add(sceneState);

    // Colliders
    sjarel.GetComponent<ActorHighlight>().enabled =
      sjarelState == SjarelState.SleepingStartGame;
    // The click trigger is disabled while SleepingInactive; the sleeping audio plays in both
    // sleeping states.
    sjarel.GetComponent<EventTrigger>().enabled =
      sjarelState != SjarelState.SleepingInactive;

    if(sjarelState != SjarelState.Awake) {
      sjarel.GetComponent<AudioSource>().Play();
    }
  }

  /// <summary>
  /// While the game is offered, starts RingGame: level 1 as a story game before the ring quest is
  /// complete, and afterwards a random level from 1 to 3, found by ordering the names by
  /// Random.value and taking the first.
  /// </summary>
  void OnSjarelClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.
      Instance.Player.transform.position, sender.transform.position) >
      InteractionDistance) {
      return;
    }
    if(sjarelState == SjarelState.SleepingStartGame) {
      sjarelCompanionClickable = false;
      sjarelFriend.GetComponent<ActorHighlight>().enabled = false;
      String level = SnakeGamePrefix + "1";
      if(GameController.Story.QuestMan.IsCompleted(QuestId.
            DA2_SleepingSnakeRing)) {
        level = Enumerable.Range(1, NrSnakeLevels).Select(i=>
          SnakeGamePrefix+i).OrderBy(s=>UnityEngine.Random.value).First();
      }
      bool isStoryGame = !GameController.Story.QuestMan.IsCompleted(
          QuestId.DA2_SleepingSnakeRing);


      EarringGameParams gp = ScriptableObject.
        CreateInstance<EarringGameParams>();
      gp.IsStoryGame = isStoryGame;
      gp.Level = level;

      MonoSingleton<GameController>.Instance.StartGame(
          "RingGame", SjarelGameSpawnName,
          MonoSingleton<GameController>.Instance.CurrentScene, true, gp);
    }
    else if(sjarelState == SjarelState.Awake) {
      UGUIBalloonController.RemoveBalloons(sjarel);

      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
            sjarel,
            SjarelOneliners.NextSentence,
            OnelinerAnchorName));
    }
  }

  /// <summary>
  /// Ignored once OnSjarelClicked has started the game; otherwise Diag starts the ring dialog and
  /// any other state shows a oneliner.
  /// </summary>
  void OnSjarelCompanionClicked(GameObject sender) {
    if(!sjarelCompanionClickable) {
      return;
    }
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
          transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    if(sjarelFriendState == SjarelFriendState.Diag) {
      GameController.Story.DialogMan.StartDialog(
          DialogNames.DA2M1_1_1_SlangenHebbenRing, dialogParams);
    }
    else {
      UGUIBalloonController.RemoveBalloons(sjarelFriend);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          sjarelFriend,
          SjarelFriendOneliners.NextSentence,
          OnelinerAnchorName));
    }
  }

  void InitZebraAndHorsie() {
    zebra = GameObject.Find("Story/Horses/Zebra");
    AddButtonMessage(zebra, "OnZebraClicked");
    if(zebra.GetComponent<ActorHighlight>() == null) {
      zebra.AddComponent<ActorHighlight>();
    }
    horse = GameObject.Find("Story/Horses/Paard");
    AddButtonMessage(horse, "OnHorseClicked");
    if(horse.GetComponent<ActorHighlight>() == null) {
      horse.AddComponent<ActorHighlight>();
    }
  }

  /// <summary>
  /// Horse and zebra share one state and one highlight flag.
  /// </summary>
  void SetHorseAndZebraState(HorseState state) {
    if(horseState == state) {
      return;
    }
    horseState = state;

    ActorHighlight zebraActorHighlight =
      zebra.GetComponent<ActorHighlight>();

    bool enabled = state == HorseState.Diag;
    horse.GetComponent<ActorHighlight>().enabled = enabled;
    zebraActorHighlight.enabled = enabled;
  }

  void OnHorseClicked(GameObject sender) {
    DoZebraOrHorseClicked(sender, true);
  }

  void OnZebraClicked(GameObject sender) {
    DoZebraOrHorseClicked(sender, false);
  }

  /// <summary>
  /// Diag starts the clicked animal's own dialog about Neel; otherwise the horse gets group 0 of
  /// HorseOneliners and the zebra group 1.
  /// </summary>
  void DoZebraOrHorseClicked(GameObject sender, bool isHorse) {
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
          transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    if (horseState == HorseState.Diag) {
      String diagName = isHorse ? DialogNames.DA2M4_PaardOverNeel :
          DialogNames.DA2M4_ZebraOverNeel;
      GameController.Story.DialogMan.StartDialog(diagName , dialogParams);
    }
    else {
      UGUIBalloonController.RemoveBalloons(sender);
      String nextSentence = isHorse ? HorseOneliners.GetSentence(0) :
          HorseOneliners.GetSentence(1);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          sender,
          nextSentence,
          OnelinerAnchorName));
    }
  }

  /// <summary>
  /// Finds the horse, wheel, planks, digging lion and Neel and wires their clicks. Each animated
  /// horse part is then frozen on the pose for the saved sprocket count, and the rope update runs
  /// for the longest clip plus one second.
  /// </summary>
  void InitNeel() {
    ActorManager actorManager = GameController.Story.ActorMan;

    trojanParent = GameObject.Find(TrojanHorsePath);
    trojanWheel = trojanParent.FindChild(TrojanWheelName);
    trojanOpenPlanks = GameObject.Find(TrojanHorseWindowPartsParent + "/" +
        TrojanWindowOpenName);
    trojanToDiscoverPlanks = GameObject.Find(TrojanHorseWindowPartsParent +
        "/" + TrojanWindowDiscoverName);
    trojanClosedPlanks = GameObject.Find(TrojanHorseWindowPartsParent + "/" +
        TrojanWindowClosedName);

    diggingFemlion = GameObject.Find(FemlionDiggingPath);
    neelGatekeeperSpawn = GameObject.Find(NeelGatekeeperSpawnPath).transform;

    findNeelCollider = GameObject.Find(NeelFindColliderPath);
    AddButtonMessage(findNeelCollider, "OnNeelInTrojanClicked");

    neel = GameObject.Find(NeelPath);
    if(neel.GetComponent<ActorHighlight>() == null) {
      neel.AddComponent<ActorHighlight>();
    }
    AddButtonMessage(neel, "OnNeelClicked");

    stuckSprocketActors = new List<Actor>{
      actorManager.GetActorByStateId("sprocket3"),
      actorManager.GetActorByStateId("sprocket4")};

    sceneSprocketActors = Enumerable.Range(1, 4).
      Select(i=>actorManager.FindActorByName(SprocketActorName +i));

    int sprocketAnimIdx = 0;
    // Example: with 3 sprockets saved, clip index 2 in name order is chosen and held 0.1 seconds
    // before its end; with none, index 0 is held at its start.
    int sprocketsInsertedCount = sceneState.GetArrayLength("sprocketsInserted");
    if (sprocketsInsertedCount > 0) {
      sprocketAnimIdx = sprocketsInsertedCount - 1;
    }
    float ropeTime = 0;

    foreach(GameObject go in trojanParent.transform.Cast<Transform>().
        Select(t => t.gameObject)) {
      Animation anim = go.GetComponent<Animation>();
      if(anim == null) {
        continue;
      }
      trojanAnims.Add(anim);
      // Clips are sorted by name so index n belongs to the n+1th inserted sprocket; ElementAt
      // throws if a part has fewer clips than that index.
      String clipName = anim.GetClipNames().OrderBy(s=>s).
        ElementAt(sprocketAnimIdx);

      if (sprocketsInsertedCount > 0) {
        anim[clipName].time = anim[clipName].length - 0.1f;
      } else {
        anim[clipName].time = 0.0f;
      }
      // Speed 0 holds the chosen frame instead of playing the clip.
      anim[clipName].speed = 0.0f;
      anim.Play(clipName);
      ropeTime = Mathf.Max(anim[clipName].length, ropeTime);
    }

    GameObject ropeObj = trojanParent.FindChild("Rope");
    RopeUpdater ropeUpdater = ropeObj.GetComponent<RopeUpdater>();
    StartCoroutine(ropeUpdater.UpdateRope(ropeTime + 1));
  }

  /// <summary>
  /// Applies Neel's state to the horse, wheel, sprockets, planks and digging lion. neelState is
  /// assigned only at the end, so checks inside still see the previous state.
  /// </summary>
  void SetNeelState(NeelState state, StateSaveRequest ssr) {
    if(neelState == state) {
      return;
    }

    neel.GetComponent<ActorHighlight>().enabled = state !=
      NeelState.FoundOneliners;

    // Ugly set enumerable to the type of the jsonvalues (string array)
    IEnumerable<String> insertedSprockets =
      sceneState.GetArrayEnumerable("sprocketsInserted")
      .Select(jval => jval.Str);

    // (De)Activate sprockets in trojan horse wheel
    IEnumerable<Transform> sprocketObjs =
      trojanWheel.transform.Cast<Transform>().
      Where(child => insertedSprockets.Contains(child.name));
    // Only activates inserted sprockets on the wheel; children not in the list keep whatever
    // active state they had.
    foreach(Transform sprocketObj in sprocketObjs) {
      sprocketObj.gameObject.SetActive(true);
    }

    // (De)Activate sprockets in scene
    foreach(String scriptParamSprocketName in insertedSprockets) {
      // Hides the scene copy of each sprocket already in the wheel, when that actor has a live
      // instance.
      foreach(Actor sceneSprocket in sceneSprocketActors) {
        if(scriptParamSprocketName == sceneSprocket.Name &&
            sceneSprocket.ActorInstance != null) {
          sceneSprocket.ActorInstance.gameObject.SetActive(false);
        }
      }
    }

    if(state == NeelState.FoundOneliners) {
      Quest findSprockets = GameController.Story.QuestMan.GetQuest(QuestId.
       DA2_FindSprocket);

      // Init sprockets in scene if not yet collected
      foreach(Actor sprocketActor in stuckSprocketActors) {
        // A stuck sprocket is skipped if it is in the backpack or its FindSprocket condition,
        // named by its lowercased id, is done; otherwise it is respawned as a collectible at its
        // UnlockedSpawn point in this scene.
        if(GameController.Story.BackPack.ContainsActor(sprocketActor.Id)) {
          continue;
        }
        if(findSprockets.HasCompletedCondition(sprocketActor.Id.ToLower())) {
          continue;
        }
        sprocketActor.State.SpawnPoint = sprocketActor.Name +
          UnlockedSprocketSuffix;
        sprocketActor.State.CurrentScene =
          MonoSingleton<GameController>.Instance.CurrentScene;
        sprocketActor.State.CurrentBehaviour = "CollectibleItem";
        sprocketActor.Init(MonoSingleton<GameController>.Instance.CurrentScene);
      }

      // Add backpackItemTarget to wheel
      BackpackItemTarget bit = trojanWheel.
        GetComponentInChildren<BackpackItemTarget>();

      // Put all objectIds of the sprockets not yet added into an array, the
      // player can add it to the wheel
      int[] idsToApply = SprocketIds.Where(id => {
          Actor actor = GameController.Story.ActorMan.FindActorByObjectId(id);
          return !insertedSprockets.Contains(actor.Name);
          } ).ToArray();

      // idsToApply holds each sprocket id whose actor name is not in sprocketsInserted, e.g. with
      // two of the four names inserted, two ids remain; the wheel target is created once and
      // re-initialized with them.
      if(bit == null) {
        bit = trojanWheel.AddComponent<BackpackItemTarget>();
        bit.itemPickedTarget = gameObject;
      }
      bit.Init(trojanWheel.FindChild(TrojanUseTargetName).transform,
          idsToApply);
    }

    switch(state) {
    case NeelState.ThankPlayer:
      Transform freeSpawn = GameObject.Find(NeelFreeSpawnPath).transform;
      neel.transform.position = freeSpawn.position;
      neel.transform.rotation = freeSpawn.rotation;

      // Skipped on the first call from DoInit; on a live transition the wheel's item target is
      // destroyed.
      if(neelState != NeelState.UNINITIALIZED) {
        BackpackItemTarget bit = trojanWheel.
          GetComponentInChildren<BackpackItemTarget>();
        if(bit != null) {
          Destroy(bit);
        }
      }
      break;
    case NeelState.BridgeKeeper:

      // The gift nav icon is added once when Neel becomes the bridge keeper.
      if(!sceneState.HasQuestNavIcon(QuestId.DA2_DragonGift)) {
        sceneState.AddQuestNavIcon(QuestId.DA2_DragonGift,
            QuestNavInfo.QuestIconType.QuestTarget, "navpoint43");
        ssr.Add(sceneState);
      }

      neel.transform.position = neelGatekeeperSpawn.position;
      neel.transform.rotation = neelGatekeeperSpawn.rotation;

      break;

    case NeelState.ToBeFound:
      Transform hidingSpawn = GameObject.Find(NeelHidingSpawnPath).transform;
      neel.transform.position = hidingSpawn.position;
      neel.transform.rotation = hidingSpawn.rotation;
      break;

    // Hidden, FoundOneliners and InAct3 all place Neel at the in-horse spawn.
    default:
      Transform inHorseSpawn = GameObject.Find(NeelInHorseSpawnPath).transform;
      neel.transform.position = inHorseSpawn.position;
      neel.transform.rotation = inHorseSpawn.rotation;
      break;
    }

    // The gift nav icon is removed once the story is past act 2.
    if(state == NeelState.InAct3 && sceneState.HasQuestNavIcon(
          QuestId.DA2_DragonGift)) {
      sceneState.RemoveQuestNavIcon(QuestId.DA2_DragonGift,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint43");
      ssr.Add(sceneState);
    }

    trojanWheel.GetComponent<ActorHighlight>().enabled = state ==
      NeelState.FoundOneliners;

    neel.SetActive(state != NeelState.Hidden && state != NeelState.InAct3);

    // Exactly one plank variant is active: closed while Hidden, discoverable while ToBeFound, open
    // in every later state.
    trojanClosedPlanks.SetActive(state == NeelState.Hidden);
    trojanToDiscoverPlanks.SetActive(state == NeelState.ToBeFound);
    trojanOpenPlanks.SetActive(state != NeelState.Hidden &&
        state != NeelState.ToBeFound);
    // The collider inside the horse takes clicks only while Neel is to be found or stuck there.
    findNeelCollider.SetActive(state == NeelState.ToBeFound ||
        state == NeelState.FoundOneliners);

    OnelinerOnClick femlionOneliners =
      diggingFemlion.GetComponent<OnelinerOnClick>();
    // The lion digs with its own lines while Neel is Hidden or ToBeFound and idles with the
    // default lines afterwards.
    bool diggingFemlionOn = state == NeelState.Hidden ||
        state == NeelState.ToBeFound;
    femlionOneliners.onelinerCount = diggingFemlionOn ?
      DiggingFemlionOnelinerCount : DefaultFemlionOnelinerCount;
    femlionOneliners.onelinerPrefix = diggingFemlionOn ?
      diggingFemlionOnelinerPrefix : defaultFemlionOnelinerPrefix;

    String femlionAnim = diggingFemlionOn ? FemlionDigAnim : FemlionIdleAnim;
    diggingFemlion.GetComponent<Animator>().SetTrigger(femlionAnim);

    neelState = state;
  }

  /// <summary>
  /// Reached through the find collider, with no sender and no distance check; ToBeFound starts the
  /// help dialog and adds the free-hippo nav icon, FoundOneliners shows a oneliner.
  /// </summary>
  void OnNeelInTrojanClicked() {
    if(neelState == NeelState.ToBeFound) {
      GameController.Story.DialogMan.StartDialog(DialogNames.
          DA2M5_HelpNeelStokstaartjes, dialogParams);
      sceneState.AddQuestNavIcon(QuestId.DA2_FreeHippopotamus,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint41");
    }
    if(neelState == NeelState.FoundOneliners) {
      UGUIBalloonController.RemoveBalloons(neel);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          neel,
          NeelOneliners.NextSentence,
          OnelinerAnchorName));
    }
  }

  /// <summary>
  /// BridgeKeeper starts the photo check dialog only when Neel stands within 1 unit of the
  /// gatekeeper spawn.
  /// </summary>
  void OnNeelClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
          transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    DialogManager dialogMan = GameController.Story.DialogMan;
    if (neelState == NeelState.ThankPlayer) {
      dialogMan.StartDialog(DialogNames.DA2M5_NeelBedankt,
          dialogParams);
    } else if (neelState == NeelState.BridgeKeeper && Vector3.Distance
        (neel.transform.position, neelGatekeeperSpawn.position) < 1.0) {
      dialogMan.StartDialog(DialogNames.DA2M5_NeelCadeauFotoCheck,
          dialogParams);
    } else if (neelState == NeelState.FoundOneliners) {
      UGUIBalloonController.RemoveBalloons(neel);
      MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
        new BalloonParams(
          neel,
          NeelOneliners.NextSentence,
          OnelinerAnchorName));
    }
  }

  /// <summary>
  /// Removes the sprocket from the backpack, records its name once and plays the next clip on every
  /// horse part. Example: the third distinct sprocket gives insertedCount 3 and plays clip index 2
  /// from the start at normal speed; the fourth also completes FreedHippo.
  /// </summary>
  void OnSprocketPlaced(ItemPickedParams ipp) {
    GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

    String sprocketName = ipp.pickedItem.Name;
    if(!sceneState.GetArrayEnumerable("sprocketsInserted").
            Select(jval => jval.Str).Contains(sprocketName)) {
      sceneState.AddArrayValue("sprocketsInserted", sprocketName);
    }
    ipp.ssr.Add(sceneState);
    float ropeTime = 0;

    // Read after the add above, so the clip index is one less than this count.
    int insertedCount = sceneState.GetArrayLength("sprocketsInserted");

    foreach(Animation anim in trojanAnims) {
      String clipName = anim.GetClipNames().OrderBy(s=>s).ElementAt(insertedCount - 1);

      ropeTime = Mathf.Max(anim[clipName].length, ropeTime);

      anim[clipName].time = 0.0f;
      anim[clipName].speed = 1.0f;
      anim.Play(clipName);
    }


    GameObject ropeObj = trojanParent.FindChild("Rope");
    RopeUpdater ropeUpdater = ropeObj.GetComponent<RopeUpdater>();
    StartCoroutine(ropeUpdater.UpdateRope(ropeTime + 1));

    if(insertedCount == NrSprocketsToApply) {
      GameController.Story.QuestMan.CompleteCondition(
          QuestId.DA2_FreeHippopotamus,
        QuestConditions.DA2_FreeHippopotamus.FreedHippo, ipp.ssr);
      sceneState.RemoveQuestNavIcon(QuestId.DA2_FreeHippopotamus,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint41");
    }

    // Turns on each wheel child whose name is now in sprocketsInserted.
    IEnumerable<Transform> children = trojanWheel.transform.Cast<Transform>().
      Where(child => sceneState.GetArrayEnumerable("sprocketsInserted").Any(
            jval => jval.Str == child.name));

    foreach(Transform child in children) {
      child.gameObject.SetActive(true);
    }
    // Rerun so the states follow the new quest progress within the same save request.
    UpdateStates(ipp.ssr);
  }

  /// <summary>
  /// Only node 7 ends act 2: Neel is marked InAct3, the act is finished in the dialog's save
  /// request, and the cutscene starts with the act-three scene and spawn as destination.
  /// </summary>
  void OnDA2M5_NeelCadeauFotoCheck_Finished(DialogMessageArgs args) {
    // if never gone through this dialog, need end2 dialog option
    if(args.node != 7) {
      return;
    }

    neelState = NeelState.InAct3;

    GameController.Story.SetActFinished(2, args.ssr);

    MonoSingleton<GameController>.Instance.StartGame(
        GlobalNames.DierieAct2CutsceneName, "DierieACT3In",
        GlobalNames.DierieAct3SceneName, true);
  }

  /// <summary>
  /// One Esmeralda per object tagged as a shop, found as its child with the kameleon name.
  /// </summary>
  void InitEsmeralda() {
    esmeraldas = GameObject.FindGameObjectsWithTag(GlobalNames.ShopTagName).
      Select(s => s.FindChild(EsmeraldaName));

    foreach(GameObject g in esmeraldas) {
      AddButtonMessage(g, "OnEsmeraldaClicked");
      ActorHighlight ah = g.GetComponent<ActorHighlight>();
      if(ah == null) {
        g.AddComponent<ActorHighlight>();
      }
    }
  }

  /// <summary>
  /// No early return, so the icon check runs on every UpdateStates: the unique-gift nav icon is
  /// removed once the oven mitts are in the backpack.
  /// </summary>
  void SetEsmeraldaState(EsmeraldaState state, StateSaveRequest ssr) {
    esmeraldaState = state;

    foreach(GameObject g in esmeraldas) {
      g.GetComponent<OnelinerOnClick>().enabled =
        esmeraldaState == EsmeraldaState.Oneliners;
      g.GetComponent<ActorHighlight>().enabled =
        esmeraldaState != EsmeraldaState.Oneliners;
    }

    if(sceneState.HasQuestNavIcon(QuestId.DA2_UniqueDragonGift) &&
        GameController.Story.BackPack.ContainsActorByObjectId(OvenMittsId)) {
      sceneState.RemoveQuestNavIcon(QuestId.DA2_UniqueDragonGift,
          QuestNavInfo.QuestIconType.QuestTarget, "navpoint25");
      ssr.Add(sceneState);
    }
  }

  void OnEsmeraldaClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
      transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    if(esmeraldaState == EsmeraldaState.FirstDiag) {
      GameController.Story.DialogMan.StartDialog(
        DialogNames.DA2M2_1_EsmeraldaFirst,
        dialogParams);
    }
    if (esmeraldaState == EsmeraldaState.Diag) {
      GameController.Story.DialogMan.StartDialog(
        DialogNames.DA2M2_1_EsmeraldaKoopCadeau,
        dialogParams);
    }
  }

  /// <summary>
  /// Node 12 or 14 starts the oven mitts timelock; only node 8 marks the mitts as arrived right
  /// away and reruns UpdateStates.
  /// </summary>
  void OnDA2M2_1_EsmeraldaKoopCadeau_Finished(DialogMessageArgs args) {
    // If player bought, activate the timelock
    if(args.node == 12 || args.node == 14) {
      MonoSingleton<TimelockManager>.Instance.
        ActivateTimelock(TimeLockId.DA2_Ovenmitts);
    }

    if(args.node != 8) {
      return;
    }
    sceneState.SetBool("ovenmittsarrived", true);
    args.ssr.Add(sceneState);
    UpdateStates(args.ssr);
  }

  void InitTalkatives() {
    talkativeAnimals = GameObject.Find(TalkativePath).GetChildren();
    foreach(GameObject g in talkativeAnimals) {
      ActorHighlight ah = g.GetComponent<ActorHighlight>();
      if(ah == null) {
        g.AddComponent<ActorHighlight>();
      }
      AddButtonMessage(g, "OnTalkativeClicked");
    }
  }

  /// <summary>
  /// Diag highlights and disables OnelinerOnClick; Oneliners does the reverse.
  /// </summary>
  void SetTalkativeState(TalkativeState state) {
    if(talkativeState == state) {
      return;
    }
    talkativeState = state;

    foreach(GameObject go in talkativeAnimals) {
      go.GetComponent<ActorHighlight>().enabled =
        talkativeState == TalkativeState.Diag;
      go.GetComponent<OnelinerOnClick>().enabled =
        talkativeState != TalkativeState.Diag;
    }
  }

  /// <summary>
  /// Only Diag reacts here; the dialog name comes from an SBD_Talkative_Act2 on the object or a
  /// parent, falling back to the object name plus HookCont.
  /// </summary>
  void OnTalkativeClicked(GameObject sender) {
    if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.
      transform.position, sender.transform.position) > InteractionDistance) {
      return;
    }
    if(talkativeState == TalkativeState.Diag) {
      SBD_Talkative_Act2 talkativeScript = sender.
        GetComponentInParent<SBD_Talkative_Act2>();

      String dialogName = sender.name + TalkativeDiagSuffix;
      if(talkativeScript != null) {
        dialogName = talkativeScript.CurrentDialog;
      }

      GameController.Story.DialogMan.StartDialog(dialogName, dialogParams);
    }
  }

  /// <summary>
  /// Tweens position and rotation toward the target over the same duration, so both finish
  /// together.
  /// </summary>
  void AlignWithTransform(GameObject obj, Transform targetTransform,
    float time) {
    iTween.MoveTo(obj, iTween.Hash(
      iTweenX.position, targetTransform,
      iTweenX.time, time));
    iTween.RotateTo(obj, iTween.Hash(
      iTweenX.rotation, Quaternion.LookRotation(targetTransform.forward).eulerAngles,
      iTweenX.time, time));
  }
}
