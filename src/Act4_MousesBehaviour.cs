/*
 * Drives the act 4 mouse group. It waits until the story state and actors are loaded, then maps
 * quest and dialog flags onto a small state machine that shows, hides or gathers the mice. It also
 * attaches a backpack item target for whichever item the mice currently accept. Handing over an
 * item switches the player controller into the in-scene miniscope state and starts a dialog after
 * a delay. When that dialog ends, quest conditions, nav icons and backpack contents change through
 * the dialog's save request, and the state is evaluated again. Quest messages also re-evaluate the
 * state, and clicks within range show oneliner balloons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

using Lornevel;
using Lornevel.Story;
using Action = UnityEngine.Events.UnityAction;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(DialogPortraitContainer))]
[RequireComponent(typeof(NPCController))]
public class Act4_MousesBehaviour : MonoBehaviour, IPointerClickHandler {
  /// <summary>
  /// Before act 5 clicks draw from the "too small" set; from act 5 on (CurrentAct &gt; 4) they draw
  /// from the random set.
  /// </summary>
  private OnelinerCollection mousesOnelinersTooSmall;
  private OnelinerCollection mousesOnelinersRandom;

  /// <summary>
  /// Clicks from a player farther than InterationDistance are ignored; ShowIconDistance is handed
  /// to every BackpackItemTarget this class creates.
  /// </summary>
  private static readonly float InterationDistance = 3;
  private static readonly float ShowIconDistance = 4;
  private static readonly float TimeBetweenStartScalingAndDialog = 1.5f;

  /// <summary>
  /// Ids are passed to BackpackItemTarget.Init, while the name constants below are matched against
  /// the picked item's Name, so each id and name pair must describe the same item.
  /// </summary>
  private static readonly int KnuffelVanilleObjectId = 86;
  private static readonly int SugarBeansObjectId = 255;

  /// <summary>
  /// Dialog node numbers compared with args.node in OnDialogEnded for the mouse dialog.
  /// </summary>
  private static readonly int ActivateVanilleQuestNode = 18;

  private static readonly int EndOfMouseSlippersNode = 11;
  private static readonly int EndOfMouseSlippersNodeFemale = 24;

  private const string SugarBeansObjectName = "SugarBeans";
  private const string VanilleObjectName = "KnuffelVanille";
  private static readonly int MiniscopeObjectId = 279;
  private const string MiniscopeObjectName = "MiniScoop";

  private static readonly string OnelinerAnchorName = "OneLinerAnchor";

  /// <summary>
  /// OnItemPicked only reacts when the target object carries this exact name; MouseTargetName is
  /// the child used as the icon anchor.
  /// </summary>
  private static readonly string MousesName = "MouseLeader";
  private static readonly string MouseTargetName = "MouseUseTarget";

  private static readonly string MousesNavPoint = "navpoint2";

  /// <summary>
  /// Null until InitializeBehaviour gets past its wait, which is why RegisterInteraction checks for
  /// null.
  /// </summary>
  private DialogState mousesDialogState;
  private DialogState memoDialogState;
  private SceneState sceneState;

  /// <summary>
  /// SetState runs entry actions only when the state actually changes.
  /// </summary>
  private enum MyStates { Uninitialized, InDialog, Hidden, RunningToMemo, LaughingWithMemo, Travelling, EndOfStory };
  private MyStates myState = MyStates.Uninitialized;

  private Transform[] roamDestinations;
  private int roamingIndex;
  private int[] roamingOrder;

  /// <summary>
  /// When the index has run past the order, a fresh shuffle is made and the index resets to 0. For
  /// example, with two destinations and index 2, a new order such as [1,0] is built and destination
  /// 1 is returned.
  /// </summary>
  private Vector3 CurrentRoamDestination {
    get {
      if (this.roamingIndex >= this.roamingOrder.Count()) {
        // Sorting the indices by a random key yields a shuffled permutation of 0..n-1.
        this.roamingOrder = Enumerable.Range(0, this.roamDestinations.Count()).OrderBy(i => UnityEngine.Random.value).ToArray();
        this.roamingIndex = 0;
      }

      return this.roamDestinations[this.roamingOrder[this.roamingIndex]].position;
    }
  }

  private void Start() {
    // Range(1, 2) yields 1 and 2, giving "oneliner_MuisMini_01" and "_02"; Range(3, 4) below
    // yields 3 to 6, giving "oneliner_Muizen_A4_3" to "_6" without padding.
    mousesOnelinersTooSmall = new OnelinerCollection(new[] {
        Enumerable.Range(1, 2).Select(i => "oneliner_MuisMini_0" + i).ToArray(),
      }
    );

    mousesOnelinersRandom = new OnelinerCollection(new[] {
            Enumerable.Range(3, 4).Select(i => "oneliner_Muizen_A4_" + i).ToArray(),
        }
    );

    GetComponent<Animator>();
    StartCoroutine(InitializeBehaviour());
  }

  
  /// <summary>
  /// Marking the event used keeps other handlers from processing the same click.
  /// </summary>
  public void OnPointerClick(PointerEventData eventData) {        
      OnClick();
      eventData.Use();
  }

  private IEnumerator InitializeBehaviour() {
    // Polls once per frame; nothing below may run before the story managers have loaded their
    // state.
    while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted) {
      yield return null;
    }

    this.mousesDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Muizen);
    this.memoDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_MemoOlifant);
    this.sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
    // The quest-giver icon is added only once: the quest must be unassigned, the Madame Q dialog
    // finished, and no icon present yet. It is saved right away because no dialog save request
    // exists here.
    if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA4_VanilleForMouses)
        && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_MadameQ)
        && !this.sceneState.HasQuestNavIcon(QuestId.DA4_VanilleForMouses)) {
      this.sceneState.AddQuestNavIcon(QuestId.DA4_VanilleForMouses, QuestNavInfo.QuestIconType.QuestGiver, MousesNavPoint);
      StateSaveRequest ssr = new StateSaveRequest(sceneState);
      ssr.Execute();
    }

    // Vanille visibility is set before UpdateState so it reflects the loaded quest state.
    SetVanille();

    UpdateState();
  }
  
  private void SetVanille() {
        // Found by name; the object is visible only once the vanille quest is completed, or
        // earlier when the item is handed over.
        vanille = GameObject.Find("Knuffel_Vanille");
        
        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA4_VanilleForMouses)) {
            vanille.SetActive(true);
        } else {
            vanille.SetActive(false);
        }
    }

  /// <summary>
  /// Branches are tested in priority order and the first match wins. For example, with the mouse
  /// road and vanille quests completed, the Memo stone unfinished and both Memo flags false, the
  /// result is Hidden.
  /// </summary>
  private void UpdateState() {
    DialogManager dialogMan = GameController.Story.DialogMan;
    QuestManager questMan = GameController.Story.QuestMan;

    bool pietQFinished = dialogMan.IsDialogFinished(DialogNames.DA4_MadameQ);
    bool miniscopeFinished = questMan.IsCompleted(QuestId.DA4_FetchMiniscope);
    bool mouseRoadCompleted = questMan.IsCompleted(QuestId.DA4_MouseFreeRoad);
    bool mouseRoadIsActive = questMan.IsActive(QuestId.DA4_MouseFreeRoad);
    bool memoStoneIsFinished = questMan.IsCompleted(QuestId.DA4_MemoMysteryStone);
    // Holds whether the vanille quest is completed, not merely active.
    bool vanilleIsActive = questMan.IsCompleted(QuestId.DA4_VanilleForMouses);
    // Fetched again on each call so flags written since start-up, such as "gatekeeper" and
    // "trigger", are read.
    this.memoDialogState = dialogMan.GetDialogState(DialogNames.DA4_MemoOlifant);

    if (memoStoneIsFinished && miniscopeFinished) {
      this.SetState(MyStates.EndOfStory);
    } else if (!memoStoneIsFinished && this.memoDialogState.GetBool("gatekeeper")) {
      this.SetState(MyStates.Travelling);
    } else if (!memoStoneIsFinished && mouseRoadCompleted && this.memoDialogState.GetBool("trigger")) {
      this.SetState(MyStates.LaughingWithMemo);
    } else if (mouseRoadCompleted && vanilleIsActive) {
      this.SetState(MyStates.Hidden);
    } else if ((pietQFinished && !vanilleIsActive) || (!mouseRoadCompleted && mouseRoadIsActive)) {
      this.SetState(MyStates.InDialog);
    } else {
      this.SetState(MyStates.Uninitialized);
    }

    // Runs after SetState because its miniscope branch reads myState.
    SetUseIcon();
  }

  /// <summary>
  /// Any existing target is destroyed first, then at most one new target is added, preferring
  /// vanille, then sugar beans, then the miniscope.
  /// </summary>
  private void SetUseIcon() {
    DialogManager dialogMan = GameController.Story.DialogMan;
    QuestManager questMan = GameController.Story.QuestMan;

    bool birthgiftActive = questMan.IsActive(QuestId.DA4_BirthGift);
    bool vanilleActive = questMan.IsActive(QuestId.DA4_VanilleForMouses);
    bool vanilleFinished = questMan.IsCompleted(QuestId.DA4_VanilleForMouses);
    bool suikerFinished = dialogMan.IsDialogFinished(DialogNames.DA4_MuisSuikerUseIcon);
    bool vanilleUseIconFinished = dialogMan.IsDialogFinished(DialogNames.DA4_MuizenUseIconVanille);

    BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();
    if (itemTarget != null) {
      // Destroy completes at the end of the frame, so the local reference is cleared and not
      // relied on afterwards.
      Destroy(itemTarget);
      itemTarget = null;
    }
    
    // Offered while the vanille quest is active and its hand-over dialog has not been played.
    if (vanilleActive && !vanilleUseIconFinished) { //show vanille knuffel
            itemTarget = this.gameObject.AddComponent<BackpackItemTarget>();
            itemTarget.itemPickedTarget = this.gameObject;
            itemTarget.showIconDistance = ShowIconDistance;
            itemTarget.Init(this.gameObject.FindChild(MouseTargetName).transform, KnuffelVanilleObjectId);
        }
        else if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SugarBeans) 
        && vanilleUseIconFinished && vanilleFinished && !suikerFinished && birthgiftActive) { // show suiker 
      itemTarget = this.gameObject.AddComponent<BackpackItemTarget>();
      itemTarget.itemPickedTarget = this.gameObject;
      itemTarget.showIconDistance = ShowIconDistance;
      itemTarget.Init(this.gameObject.FindChild(MouseTargetName).transform, SugarBeansObjectId);
    } else if (this.myState == MyStates.InDialog || this.myState == MyStates.LaughingWithMemo) { //show miniscope
      itemTarget = this.gameObject.AddComponent<BackpackItemTarget>();
      itemTarget.itemPickedTarget = this.gameObject;
      itemTarget.showIconDistance = ShowIconDistance;
      itemTarget.Init(this.gameObject.FindChild(MouseTargetName).transform, MiniscopeObjectId);
    }
  }

  private void SetState(MyStates state) {
    // Skipping repeats keeps entry actions such as the Jumping triggers from firing again on every
    // re-evaluation.
    if (state == this.myState) {
      return;
    }

    this.myState = state;    
        
    switch(state) {
      case MyStates.Uninitialized:
        break;
      case MyStates.InDialog:
        break;
      case MyStates.Hidden:
        // Only the other mice are hidden; this object stays active and keeps receiving messages
        // and triggers.
        foreach (var go in mouses) {
          go.SetActive(false);
        }
        break;
      case MyStates.RunningToMemo:
        // SetNextRoamingDestination moves the index to 1, which is past the single-entry order, so
        // the getter reshuffles, resets it to 0 and returns laughingPosition.
        this.roamingIndex = 0;
        this.roamDestinations = new Transform[] { this.laughingPosition };
        this.roamingOrder = Enumerable.Range(0, this.roamDestinations.Count()).OrderBy(i => UnityEngine.Random.value).ToArray();

        this.SetNextRoamingDestination();

        this.gameObject.GetComponent<NPCController>().WalkTo(CurrentRoamDestination);
        break;
      case MyStates.LaughingWithMemo:
        // The highlight is added only once even if this state is entered again.
        if (this.gameObject.GetComponent<ActorHighlight>() == null) {
          this.gameObject.AddComponent<ActorHighlight>();
        }

        this.gameObject.SetActive(true);
        this.gameObject.transform.position = this.laughingPosition.position;
        this.gameObject.GetComponent<Animator>().SetTrigger("Jumping");

        foreach (var go in mouses) {
          go.SetActive(true);
          go.GetComponent<Animator>().SetTrigger("Jumping");
        }
        break;
      case MyStates.Travelling:
        // Deactivating this object triggers OnDisable, which unsubscribes from dialog and quest
        // messages.
        this.gameObject.SetActive(false);
        foreach (var go in mouses) {
          go.SetActive(false);
        }
        break;
    }
  }

  private void OnItemPicked(ItemPickedParams pickResult) {
    if (pickResult.targetObject.name == MousesName) {
      OnGaveUseIconItemToMouses(pickResult);
    }
  }

  /// <summary>
  /// Sugar beans and vanille store the pick result so OnDialogEnded can later remove that item from
  /// the backpack. RegisterInteraction runs for every item name, matched or not.
  /// </summary>
  private void OnGaveUseIconItemToMouses(ItemPickedParams pickResult) {
    switch (pickResult.pickedItem.Name) {
      case SugarBeansObjectName:
        this.useIconPickResult = pickResult;
        StartCoroutine(ScalePlayerToMouses(DialogNames.DA4_MuisSuikerUseIcon));
        break;
      case VanilleObjectName:
        this.useIconPickResult = pickResult;
        vanille.SetActive(true);
        StartCoroutine(ScalePlayerToMouses(DialogNames.DA4_MuizenUseIconVanille));
        break;
      case MiniscopeObjectName:
        // Before the mouse road is completed the miniscope opens the mouse dialog and drops its
        // item target; afterwards it asks the Memo object to start its own dialog.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MouseFreeRoad))
        {
          StartCoroutine(ScalePlayerToMouses(DialogNames.DA4_Muizen));
          // REMOVE MINISCOPE COMPONENT
          var itemTargetMiniscope = GetComponent<BackpackItemTarget>();
          if (itemTargetMiniscope != null) {
            Destroy(itemTargetMiniscope);
            itemTargetMiniscope = null;
          }
        } else
        {
          var memoGo = GameObject.Find("Memo(Clone)");
          // DontRequireReceiver keeps the broadcast from logging an error when no component
          // handles StartDialog.
          memoGo.BroadcastMessage("StartDialog", true, SendMessageOptions.DontRequireReceiver);
        }
        break;
    }
    RegisterInteraction();
  }

  /// <summary>
  /// Receives every ended dialog; changes are added to args.ssr so they are saved together with the
  /// dialog's own state.
  /// </summary>
  private void OnDialogEnded(DialogMessageArgs args) {
    if (args.dialog == DialogNames.DA4_Muizen) {
      if (args.node == ActivateVanilleQuestNode) {
        GameController.Story.QuestMan.AssignQuest(QuestId.DA4_VanilleForMouses, args.ssr);

        // The quest-giver icon is swapped for a quest-target icon once the quest is assigned.
        this.sceneState.RemoveQuestNavIcon(QuestId.DA4_VanilleForMouses, QuestNavInfo.QuestIconType.QuestGiver, MousesNavPoint);
        if (!this.sceneState.HasQuestNavIcon(QuestId.DA4_VanilleForMouses)) {
          this.sceneState.AddQuestNavIcon(QuestId.DA4_VanilleForMouses, QuestNavInfo.QuestIconType.QuestTarget, MousesNavPoint);
        }

        args.ssr.Add(this.sceneState);
      } else if (args.node == EndOfMouseSlippersNode || args.node == EndOfMouseSlippersNodeFemale) {
        // The timelock is activated only if it has not already passed.
        if (!MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA4_MouseShoes)) {
           MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.DA4_MouseShoes);
        }
        this.memoDialogState.SetBool("slippers", true);
        args.ssr.Add(this.memoDialogState);
      }
    }

    if (args.dialog == DialogNames.DA4_MuizenUseIconVanille) {
      GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_VanilleForMouses, "gavevanille", args.ssr);

      this.sceneState.RemoveQuestNavIcon(QuestId.DA4_VanilleForMouses, QuestNavInfo.QuestIconType.QuestTarget, MousesNavPoint);

      args.ssr.Add(this.sceneState);

      // Relies on useIconPickResult stored when the item was handed over.
      GameController.Story.BackPack.Remove(this.useIconPickResult.pickedItem.Id, args.ssr);
    }

    if (args.dialog == DialogNames.DA4_MuisSuikerUseIcon) {
      GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "mouse", args.ssr);
      Actor list = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
      ActorState.EnsureItemOnChecklist(list, "muis", args.ssr);
      this.sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, MousesNavPoint);

            args.ssr.Add(this.sceneState);

      GameController.Story.BackPack.Remove(this.useIconPickResult.pickedItem.Id, args.ssr);

    }

    // Ends the player's miniscope state that ScalePlayerToMouses set, after any of the three mouse
    // dialogs.
    if (new[] { DialogNames.DA4_Muizen, DialogNames.DA4_MuizenUseIconVanille, DialogNames.DA4_MuisSuikerUseIcon }.Contains(args.dialog)) {
      this.inSceneMiniscopeState.Resolve();
    }

    UpdateState();

    // Checked after UpdateState so Travelling overrides whichever state UpdateState picked.
    if (args.dialog == DialogNames.DA4_MemoOlifant && args.node == 96) {
      this.SetState(MyStates.Travelling);
    }
  }

  private void OnClick() {
    if (Vector3.Distance(this.transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InterationDistance) {
      return;
    }

    // Existing balloons are removed so only the new oneliner is shown.
    UGUIBalloonController.RemoveBalloons(this.gameObject);
    this.ShowOnelinerBalloon(GameController.Story.CurrentAct > 4 ? this.mousesOnelinersRandom : this.mousesOnelinersTooSmall);

    this.RegisterInteraction();
  }

  private void ShowOnelinerBalloon(OnelinerCollection collection) {
    MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(this.gameObject, collection.NextSentence, OnelinerAnchorName));
  }

  private void RegisterInteraction() {
    // The flag is written and saved only on the first interaction.
    if (this.mousesDialogState != null && !this.mousesDialogState.GetBool("interactionWithMouses")) {
      this.mousesDialogState.SetBool("interactionWithMouses", true);
      StateSaveRequest.SaveState(this.mousesDialogState);
    }
  }

  private IEnumerator ScalePlayerToMouses(string dialogName) {
    // The returned state is kept so OnDialogEnded can resolve it when the dialog closes.
    this.inSceneMiniscopeState = MonoSingleton<GameController>.Instance.PlayerController.SetState(PlayerControllerStates.InSceneMiniscopeState,
    new InSceneMiniscopeStateParameters { maximizeVortex = this.MaximizeVortex, minimizeVortex = this.MinimizeVortex });

    yield return new WaitForSeconds(TimeBetweenStartScalingAndDialog);

    // The portrait container supplies the dialog's parameters.
    var dialogParams = this.GetComponent<DialogPortraitContainer>().AsDictionary;
    GameController.Story.DialogMan.StartDialog(dialogName, dialogParams);
  }

  private void SetNextRoamingDestination() {
    // Only reshuffles when the end is passed; the reset to 0 happens in CurrentRoamDestination.
    this.roamingIndex++;

    if (this.roamingIndex >= this.roamingOrder.Length) {
      this.roamingOrder = Enumerable.Range(0, this.roamDestinations.Count()).OrderBy(i => UnityEngine.Random.value).ToArray();
    }
  }

  private void OnStoppedMoving() {
    // After each stop the NPC pauses for one second, then walks to the next destination.
    StartCoroutine(PauseAndWalk());
  }

  private IEnumerator PauseAndWalk() {
    yield return new WaitForSeconds(1f);

    this.SetNextRoamingDestination();

    this.gameObject.GetComponent<NPCController>().WalkTo(CurrentRoamDestination);
  }

  private void OnTriggerEnter(Collider c) {
    // Only a Memo clone entering while the mice are hidden counts. It sets the "trigger" flag that
    // UpdateState reads when choosing LaughingWithMemo.
    if (myState != MyStates.Hidden) {
      return;
    }

    if (c.gameObject.name != "Memo(Clone)") {
      return;
    }

    if (this.memoDialogState != null) {
      this.memoDialogState.SetBool("trigger", true);
      StateSaveRequest.SaveState(this.memoDialogState);
    }

    SetState(MyStates.LaughingWithMemo);
  }

  /// <summary>
  /// Subscriptions are added and removed in pairs so a disabled object receives no messages.
  /// </summary>
  private void OnEnable() {
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
  }

  private void OnDisable() {
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
  }

  private void OnQuestUpdated(QuestMessageArgs args) {
    this.UpdateState();
  }

  /// <summary>
  /// Scene references set in the inspector; laughingPosition serves both as the walk target and as
  /// the teleport point when laughing with Memo.
  /// </summary>
  public GameObject vanille;
  public GameObject MaximizeVortex;
  public GameObject MinimizeVortex;
  public Transform laughingSpawnPosition;
  public Transform laughingPosition;
  public GameObject[] mouses;

  private ItemPickedParams useIconPickResult;
  private PlayerControllerState inSceneMiniscopeState;
}
