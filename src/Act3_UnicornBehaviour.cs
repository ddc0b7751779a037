/*
 * Drives an act 3 NPC that can only be seen while the player wears RainbowGlasses. It picks one of
 * several states from dialog progress, backpack contents, quest completion and rain, and that
 * state decides which dialog a click opens. Start waits for the player, the story state and the
 * scene behaviour, adds an item giver component, then subscribes to equip, quest, backpack and
 * dialog-ended messages that all lead back to UpdateState. Dialog endings at given nodes assign
 * the purple oracle quest, or start a walk to the crocodile with the player suspended and
 * following; the dialog that ends that walk enables the color wheel, starts the rainbow and
 * deactivates the object.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using UnityEngine.EventSystems;

public class Act3_UnicornBehaviour : MonoBehaviour, IPointerClickHandler {
    public Collider colorWheelTrigger;
    /// <summary>
    /// Switched on and off as a group by ToggleRenderers: on for every state except Invisible, and
    /// directly by glasses equip or unequip.
    /// </summary>
    public Renderer[] disableWithoutGlasses;
    public GameObject ghaita;
    public SBDAct3RainbowBehaviour rainbowEvent;
    public Transform walkToCrocodilePosition;
    public Transform walkToCrocodilePlayerPosition;
    public Texture2D withHornPortrait;
    public Texture2D withoutHornPorntrait;

    SBD_DierieACT3 sceneBehaviour;
    Act3_InstrumentAndPresentGiver itemGiver;
    NPCController controller;
    /// <summary>
    /// Starts as Uninitialized, the first enum member, until UpdateState first runs in Start.
    /// </summary>
    MyStates myState;

    /// <summary>
    /// Builds a new dictionary on each read with the single "Eenhoorn" key, mapped to the horn-less
    /// portrait once the item giver reports the instrument as given and to the horned one
    /// otherwise; every StartDialog here passes it.
    /// </summary>
    Dictionary<string, Texture2D> CurrentDialogParams {
        get {
            var dict = new Dictionary<string, Texture2D>();
            dict.Add("Eenhoorn", itemGiver.ActuallyGaveInstrument ? withoutHornPorntrait : withHornPortrait);
            return dict;
        }
    }
    /// <summary>
    /// Reads as false until Start has found the scene behaviour.
    /// </summary>
    bool IsRaining {
        get {
            return sceneBehaviour != null && sceneBehaviour.IsRaining;
        }
    }
    ////////////////////////////////

    IEnumerator Start() {
        controller = gameObject.GetComponent<NPCController>();

        // Start is a coroutine that polls once per frame until the player and the story state are
        // ready.
        while (!GameController.Instance.HasPlayer || !GameController.Story.IsStoryStateLoaded)
            yield return null;

        // wait till scene is loaded
        while (GameController.Story.SceneStateMan.CurrentSceneBehaviourObject == null)
            yield return null;

        this.sceneBehaviour = GameController.Story.SceneStateMan.CurrentSceneBehaviourObject.GetComponent<SBD_DierieACT3>();
        // The item giver only exists from here on; UpdateState returns early while it is null.
        this.itemGiver = this.gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        this.itemGiver.Init(DialogNames.DA3_EenhoornFirst, ActorId.Ghaita);

        // The state is set once before any listener is added, so a wrong starting state is fixed
        // only when a later message arrives.
        UpdateState();

        Messenger.AddListener<Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.AddListener<Actor>(Messages.ItemUnequiped, OnItemUnequiped);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.AddListener(Messages.BackPackChanged, UpdateState);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void UpdateState() {

        // While walking to or from the crocodile, equip, quest and backpack events are ignored so
        // they cannot override the scripted walk.
        if(myState == MyStates.GotoCrocodile || myState == MyStates.LeavingCrocodile) {
            return;
        }

        if(itemGiver == null) {
            return;
        }

        var diaMan = GameController.Story.DialogMan;
        var backPack = GameController.Story.BackPack;

        // dierie is changed, stop doing anything for this NPC
        if(GameController.Story.QuestMan.IsCompleted(QuestId.DA3_MakeRainbowPaint)) {
            SetState(MyStates.GoneForever);
        }

        // this is assuming dierie first conversation has advanced
        ghaita.SetActive(!itemGiver.ActuallyGaveInstrument);

        // Glasses are checked first, so without them the unicorn is Invisible whatever the story
        // progress.
        if(
            !GameController.Instance.PlayerController.IsEquipped(ActorId.RainbowGlasses)
        ) {
            SetState(MyStates.Invisible);
            return;
        }

        // Either an unfinished first dialog or a missing purple oracle card leaves the unicorn
        // waiting, and a click replays the first dialog.
        if(
            !diaMan.IsDialogFinished(DialogNames.DA3_EenhoornFirst) ||
            backPack.ContainsActorByObjectId(ActorId.PurpleOracleCard) == false
        ) {
            SetState(MyStates.WaitingForOracleCard);
            return;
        }

        // With both conditions met, rain picks the state: for example, first dialog done, card
        // held and raining gives WhenRaining, so a click opens the rainbow paint ride dialog.
        if(
            diaMan.IsDialogFinished(DialogNames.DA3_EenhoornFirst) &&
            backPack.ContainsActorByObjectId(ActorId.PurpleOracleCard) == true
        ) {
            if(!IsRaining) {
                SetState(MyStates.GotOracleCard);
            } else {
                SetState(MyStates.WhenRaining);
            }
            return;
        }
    }

    ////////////////////////////////

    enum MyStates {
        Uninitialized,
        Invisible,
        WaitingForOracleCard,
        GotOracleCard,
        WhenRaining,
        GotoCrocodile,
        LeavingCrocodile,
        GoneForever
    }

    /// <summary>
    /// Does not compare with the previous state, so each call reapplies its effects.
    /// </summary>
    void SetState(MyStates state) {
        myState = state;

        if(myState == MyStates.GoneForever) {
            this.gameObject.SetActive(false);
        }

        ToggleRenderers(state != MyStates.Invisible);

        // Entering GotoCrocodile starts the walk immediately.
        if(myState == MyStates.GotoCrocodile) {
            GoToCrocodile();
        }
    }
    ////////////////////////////////

    void OnDestroy() {
        Messenger.RemoveListener<Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.RemoveListener<Actor>(Messages.ItemUnequiped, OnItemUnequiped);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.RemoveListener(Messages.BackPackChanged, UpdateState);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    /// <summary>
    /// Any quest update or completion removes the purple oracle target icon if present, then
    /// re-evaluates the state.
    /// </summary>
    void OnQuestUpdated(QuestMessageArgs args) {
        // remove hinder icon from last purple oracle quest
        var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        if(sceneState.HasQuestNavIcon(QuestId.DA3_PurpleOracle, QuestNavInfo.QuestIconType.QuestTarget)) {
            sceneState.RemoveQuestNavIcon(QuestId.DA3_PurpleOracle, QuestNavInfo.QuestIconType.QuestTarget, "navpoint58");
        }

        UpdateState();
    }
    void OnBackPackChanged() {
        UpdateState();
    }

    /// <summary>
    /// Node numbers in the first dialog whose ending assigns the purple oracle quest.
    /// </summary>
    static readonly int assignPurpleOracleCardQuestNodeOne = 29;
    static readonly int assignPurpleOracleCardQuestNodeTwo = 31;
    void OnDialogEnded(DialogMessageArgs args) {

        var questMan = GameController.Story.QuestMan;

        // unicorn dialog -> assign purple oracle card
        if(args.dialog == DialogNames.DA3_EenhoornFirst) {
            if(args.node == assignPurpleOracleCardQuestNodeOne ||
                args.node == assignPurpleOracleCardQuestNodeTwo) {
                // hinder
                var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
                // The icon is only added when absent, so replaying those nodes does not add a
                // duplicate.
                if(!sceneState.HasQuestNavIcon(QuestId.DA3_PurpleOracle, QuestNavInfo.QuestIconType.QuestTarget)) {
                    sceneState.AddQuestNavIcon(QuestId.DA3_PurpleOracle, QuestNavInfo.QuestIconType.QuestTarget, "navpoint58");
                }

                questMan.AssignQuest(QuestId.DA3_PurpleOracle, args.ssr);
            }
        }

        // unicorn dialog -> goto crocodile
        if(args.dialog == DialogNames.DA3_EenhoornRegenboogverfRit) {
            //nodes when cancel
            if(args.node == 5 /*BOAR*/|| args.node == 13 /*LYRE*/) {
                SetState(MyStates.GotoCrocodile);
            }
        }

        // unicorn with croc dialog -> unicorn continues on his own
        if(args.dialog == DialogNames.DA3_EenhoornGeefToverballen) {
            // Restores the HUD and trigger that GoToCrocodile turned off; unequipping the glasses
            // also raises ItemUnequiped, which runs UpdateState.
            UIController.Instance.ShowHUD();
            colorWheelTrigger.enabled = true;
            GameController.Instance.PlayerController.Unequip(ActorId.RainbowGlasses);
            rainbowEvent.ActivateRainbow();
            SetState(MyStates.GoneForever);
        } else {
            // give whatever items in QuestItemData->Unicorn if any
            itemGiver.GiveItemsIfNeeded(args.ssr);
        }
    }
    ////////////////////////////////

    // user click
    public void OnClick() {

        // Clicks in Invisible, walking, GoneForever or Uninitialized states open nothing.
        if(myState == MyStates.WaitingForOracleCard) {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_EenhoornFirst, CurrentDialogParams);
        }

        if(myState == MyStates.GotOracleCard) {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_EenhoornPaarsKaartje, CurrentDialogParams);
        }

        if(myState == MyStates.WhenRaining) {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_EenhoornRegenboogverfRit, CurrentDialogParams);
        }
    }
    ////////////////////////////////

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
        // Marks the pointer event as used after handling the click.
        eventData.Use();
    }
    ////////////////////////////////

    void OnItemEquiped(Actor item) {
        // Only the glasses matter; their object id is compared as an int.
        if(item.State.ObjectId != (int)ActorId.RainbowGlasses) {
            return;
        }

        ToggleRenderers(true);
        UpdateState();
    }

    void OnItemUnequiped(Actor item) {
        if(item.State.ObjectId != (int)ActorId.RainbowGlasses) {
            return;
        }

        ToggleRenderers(false);
        UpdateState();
    }

    void ToggleRenderers(bool setActive) {
        foreach(var r in disableWithoutGlasses) {
            r.enabled = setActive;
        }
    }

    /// <summary>
    /// HUD and color wheel trigger stay off until the crocodile dialog ends.
    /// </summary>
    void GoToCrocodile() {
        UIController.Instance.HideHUD();
        colorWheelTrigger.enabled = false;
        controller.WalkTo(walkToCrocodilePosition.position);

        // Started by method name because only a coroutine started by string can be stopped by
        // string, as DoArriveAtCrocodile does.
        this.StartCoroutine("MakePlayerFollowMe");
    }

    static readonly float arriveAtCrocodileDelay = 3f;
    static readonly float playerCatchupDelay = 4f;
    /// <summary>
    /// Suspends the player, then while still suspended walks them toward the unicorn's current
    /// position every 4 seconds, so the player trails the moving NPC.
    /// </summary>
    IEnumerator MakePlayerFollowMe() {
        var playerCtrl = GameController.Instance.PlayerController;
        playerCtrl.Suspend(0, false);
        while(playerCtrl.Suspended) {
            playerCtrl.WalkTo(transform.position);
            yield return new WaitForSeconds(playerCatchupDelay);
        }
    }

    /// <summary>
    /// Starts the arrival sequence once the NPC stops moving.
    /// </summary>
    void OnStoppedMoving() {
        StartCoroutine(DoArriveAtCrocodile());
    }

    IEnumerator DoArriveAtCrocodile() {
        StopCoroutine("MakePlayerFollowMe");
        var playerCtrl = GameController.Instance.PlayerController;
        // The player walks to its own spot beside the crocodile, gets 3 seconds to arrive, then
        // control returns and the crocodile dialog starts.
        playerCtrl.WalkTo(walkToCrocodilePlayerPosition.position);
        yield return new WaitForSeconds(arriveAtCrocodileDelay);

        playerCtrl.Resume();
        GameController.Story.DialogMan.StartDialog(DialogNames.DA3_EenhoornGeefToverballen, CurrentDialogParams);
    }
}
