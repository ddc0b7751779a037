/*
 * Runs the leopard NPC. After the story state and actors load, it restores the cage's growth phase
 * and picks one of three interaction modes from quest progress. It picks the mode again whenever a
 * dialog ends or a quest message arrives. The backpack use target accepts sugar beans or the
 * watering can, depending on which quests are active. Each watering uses one can charge, plays the
 * can animation and raises the "phase" number saved in the leopard dialog state. The phase selects
 * the cage Animator clip and which zone colliders are on, and phase 4 completes the restore quest
 * and moves the nav icon to the next quest.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
[RequireComponent(typeof(LeopardZoneCollidersController))]
public class Act4_LeopardBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Largest player distance, in world units, at which a click does anything; beyond it OnClick
    /// returns at once.
    /// </summary>
    static readonly float InteractionDistance = 3f;
    /// <summary>
    /// Given to each new BackpackItemTarget as the distance at which its use icon shows.
    /// </summary>
    static readonly float ShowIconDistance = 4f;
    /// <summary>
    /// Seconds AnimateWatering waits after the sound starts before it polls whether the can
    /// animation is still playing.
    /// </summary>
    static readonly float WateringDelay = 3f;
    /// <summary>
    /// Backpack object ids passed to BackpackItemTarget.Init; the watering can id is also used to
    /// find the can actor holding the charges.
    /// </summary>
    static readonly int SugarBeansObjectId = 255;
    static readonly int WateringCanObjectId = 120;

    /// <summary>
    /// Leopard dialog node numbers that OnDialogEnded compares with args.node to assign the
    /// matching quest.
    /// </summary>
    static readonly int ActivateMemoCamouflageQuestNode = 56;
    static readonly int ActivateRestoreLeopardZoneNode = 51;

    static readonly string OnelinerAnchorName = "OneLinerAnchor";
    /// <summary>
    /// Declared const so it can serve as a case label in the switch on the picked item's name.
    /// </summary>
    private const string SugarBeansObjectName = "SugarBeans";
    private const string WateringCanObjectName = "WateringCan";
    /// <summary>
    /// OnItemPicked acts only on picks whose target object has exactly this name.
    /// </summary>
    static readonly string LeopardName = "Leopard";
    static readonly string LeopardUseTargetName = "LeopardUseTarget";
    /// <summary>
    /// Scene nav point where the leopard's quest icons are added and removed.
    /// </summary>
    static readonly string LeopardNavPoint = "navpoint6";
    static readonly string LeopardSleepingAnim = "IdleSleeping1";
    /// <summary>
    /// Five keys built as prefix plus 1 to 5, e.g. i = 3 gives "oneliner_LuipaardTssnPlanten_03";
    /// each Oneliners-mode click shows NextSentence.
    /// </summary>
    static readonly OnelinerCollection LeopardOneliners = new OnelinerCollection(Enumerable.Range(1, 5).Select(i => "oneliner_LuipaardTssnPlanten_0" + i).ToArray());

    /// <summary>
    /// Holds the saved "phase" number; read at start and raised by one after each watering.
    /// </summary>
    DialogState leopardDialogState;
    SceneState sceneState;
    /// <summary>
    /// Starts as Uninitialized, which SetState never receives, so the first SetState call always
    /// applies.
    /// </summary>
    MyStates myState = MyStates.Uninitialized;
    Dictionary<string, Texture2D> dialogParams;
    Animation wateringCanAnim;
    GameObject wateringCanInstance;
    double phase;
    /// <summary>
    /// Kept so OnDialogEnded can remove the handed-over item from the backpack after the sugar
    /// dialog ends.
    /// </summary>
    ItemPickedParams useIconPickResult;
    public GameObject wateringCanPrefab;
    public GameObject lifeTimePhases;
    public Transform WateringLocationOne;
    public Transform WateringLocationTwo;
    public AudioClip wateringAudio;

    void Start()
    {
        // Cached before anything else because every StartDialog call in this class passes this
        // portrait dictionary.
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
		eventData.Use();
    }

    /// <summary>
    /// Yields one frame at a time until both the story state and the actors are ready; only then
    /// are the dialog, scene and quest managers read.
    /// </summary>
    IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
        leopardDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Luipaard);
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        double phase = leopardDialogState.GetNumber("phase");
        for (int i = 1; i <= phase; i++)
        {
            // Clip name is built from the saved phase, e.g. phase 2 gives
            // "DierieACT4_LeopardCage_Phase2"; a saved phase of 0 skips the loop and plays
            // nothing.
            string anim = "DierieACT4_LeopardCage_Phase" + phase;
            lifeTimePhases.GetComponent<Animator>().Play(anim);    
        }
        DeactivateColliders(phase);
        UpdateState();
    }

    /// <summary>
    /// PurpleKing not completed gives Sleeping; completed but MemoCamouflage not yet assigned gives
    /// InDiag; anything else gives Oneliners. The use icon is refreshed on every call because it
    /// depends on other quests than these.
    /// </summary>
    void UpdateState()
    {
        var qm = GameController.Story.QuestMan;
        var hasCompletedFirstQuest = qm.IsCompleted(QuestId.DA4_PurpleKing);
        var hasAssignedSecondQuest = qm.IsAssigned(QuestId.DA4_MemoCamouflage);
        if (!hasCompletedFirstQuest)
            SetState(MyStates.Sleeping);
        else if (!hasAssignedSecondQuest)
            SetState(MyStates.InDiag);
        else
            SetState(MyStates.Oneliners);
        SetUseIcon();
    }

    /// <summary>
    /// Removes any BackpackItemTarget, then adds a fresh one aimed at the LeopardUseTarget child
    /// when an item is wanted. Sugar beans are wanted while BirthGift is active, the beans dialog
    /// is unfinished and PurpleKing is done. Otherwise the watering can is wanted while
    /// RestoreLeopardZone is active and not completed. Beans win when both cases apply.
    /// </summary>
    void SetUseIcon()
    {
        var dm = GameController.Story.DialogMan;
        var qm = GameController.Story.QuestMan;
        var isSugarBeansQuestActive = qm.IsActive(QuestId.DA4_BirthGift);
        var isGivenSugarBeans = dm.IsDialogFinished(DialogNames.DA4_LuipaardSuikerUseIcon);
        var hasCompletedFirstQuest = qm.IsCompleted(QuestId.DA4_PurpleKing);
        var hasCompletedSecondquest = qm.IsCompleted(QuestId.DA4_RestoreLeopardZone);
        var isSecondQuestActive = qm.IsActive(QuestId.DA4_RestoreLeopardZone);
        var comp = GetComponent<BackpackItemTarget>();
        Destroy(comp);
        comp = null;
        if (isSugarBeansQuestActive && !isGivenSugarBeans && hasCompletedFirstQuest)
        {
            if (comp == null)
            {
                comp = gameObject.AddComponent<BackpackItemTarget>();
                comp.itemPickedTarget = gameObject;
                comp.showIconDistance = ShowIconDistance;
            }
            comp.Init(gameObject.FindChild(LeopardUseTargetName).transform, SugarBeansObjectId);
        }
        else if (isSecondQuestActive && !hasCompletedSecondquest)
        {
            if (comp == null)
            {
                comp = gameObject.AddComponent<BackpackItemTarget>();
                comp.itemPickedTarget = gameObject;
                comp.showIconDistance = ShowIconDistance;
            }
            comp.Init(gameObject.FindChild(LeopardUseTargetName).transform, WateringCanObjectId);
        }
        else if (comp != null)
            Destroy(comp);
    }

    void SetState(MyStates state)
    {
        // Mode side effects run only on a real change, so repeated UpdateState calls do not
        // re-trigger the sleep animation.
        if (state == myState)
            return;
        myState = state;
        var highlight = GetComponent<ActorHighlight>();
        switch (state)
        {
            case MyStates.Sleeping:
                GetComponent<AnimatorRandomizer>().Deactivate();
                GetComponent<Animator>().SetTrigger(LeopardSleepingAnim);
                highlight.enabled = false;
                break;
            case MyStates.InDiag:
                GetComponent<AmbientSoundSpawner>().enabled = false;
                GetComponent<AnimatorRandomizer>().Activate();
                // && binds tighter than ||, so this reads: main dialog unfinished, or (restore
                // quest completed and memo quest not active).
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Luipaard) || 
                    GameController.Story.QuestMan.IsCompleted(QuestId.DA4_RestoreLeopardZone) && !GameController.Story.QuestMan.IsActive(QuestId.DA4_MemoCamouflage))
                    highlight.enabled = true;
                break;
            case MyStates.Oneliners:
                GetComponent<AmbientSoundSpawner>().enabled = false;
                highlight.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Only picks aimed at the object named Leopard are handled, but the BackpackItemTarget is
    /// removed in every case; a later SetUseIcon call adds a new one.
    /// </summary>
    void OnItemPicked(ItemPickedParams pickResult)
    {
        if (pickResult.targetObject.name == LeopardName)
        {
            useIconPickResult = pickResult;
            OnGaveUseIconItemToLeopard(pickResult);
        }
        var comp = GetComponent<BackpackItemTarget>();
        if (comp != null)
        {
            Destroy(comp);
            comp = null;
        }
    }

    /// <summary>
    /// Sugar beans start the gift dialog, which OnDialogEnded finishes. For the can, the player
    /// gets a one-liner if there is no can actor or it has no charges. Otherwise one charge is
    /// saved off (e.g. 3 becomes 2) before the watering animation starts.
    /// </summary>
    void OnGaveUseIconItemToLeopard(ItemPickedParams pickResult)
    {
        switch (pickResult.pickedItem.Name)
        {
            case SugarBeansObjectName:
                GameController.Story.DialogMan.StartDialog(DialogNames.DA4_LuipaardSuikerUseIcon, dialogParams);
                break;
            case WateringCanObjectName:
                var actor = GameController.Story.BackPack.GetFirstActorByObjectId(WateringCanObjectId);
                if(actor == null)
                {
                    PlayerOneliners.SpeakOneliner(OnelinerCatagory.HasNoWateringcan, 1f, true, false);
                    return;
                }
                // Charges are stored as a number and truncated to int here.
                int charges = (int)actor.State.GetNumber("charges");
                if(charges == 0)
                {
                    PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan, 1f, true, false);
                    // The empty-can case leaves the quest open, so the use target is offered
                    // again.
                    SetUseIcon();
                    return;
				}
                var request1 = new StateSaveRequest();
                actor.State.SetNumber("charges", (charges - 1));
                request1.Add(actor.State);
                request1.Execute();
                StartCoroutine(AnimateWatering());
                break;
        }
    }

    /// <summary>
    /// The first watering of this component's life always uses location one. Later waterings use
    /// location one while the phase is below 2, and location two from then on. After the sound, the
    /// fixed delay and the end of the can animation, the can is hidden and the phase advances. For
    /// example, phase 1 becomes 2, which plays "…Phase2" and enables the left collider only.
    /// </summary>
    IEnumerator AnimateWatering()
    {
        var currentPhase = leopardDialogState.GetNumber("phase");
        if (wateringCanInstance == null)
        {
            wateringCanInstance = Instantiate(wateringCanPrefab);
            wateringCanInstance.transform.parent = WateringLocationOne.transform;
            wateringCanInstance.transform.localPosition = Vector3.zero;
            wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
        }
        else
        {
            wateringCanInstance = Instantiate(wateringCanPrefab);
            if (currentPhase < 2)
                wateringCanInstance.transform.parent = WateringLocationOne.transform;
            else
                wateringCanInstance.transform.parent = WateringLocationTwo.transform;
            wateringCanInstance.transform.localPosition = Vector3.zero;
            wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
        }
        wateringCanInstance.gameObject.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(wateringAudio);
        yield return new WaitForSeconds(WateringDelay);
        while (wateringCanAnim.isPlaying)
            yield return null;
        wateringCanInstance.gameObject.SetActive(false);
        // Read again from the dialog state instead of reusing currentPhase.
        phase = leopardDialogState.GetNumber("phase") + 1.0;
        var request = new StateSaveRequest();
        leopardDialogState.SetNumber("phase", phase);
        request.Add(leopardDialogState);
        string anim = "DierieACT4_LeopardCage_Phase" + phase;
        lifeTimePhases.GetComponent<Animator>().Play(anim);
        DeactivateColliders(phase);
        // Phase 4 is the last step. It completes the restore quest if still open, swaps the
        // restore target icon for a MemoCamouflage giver icon and turns the highlight back on.
        if (phase == 4d)
        {
            if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_RestoreLeopardZone))
                GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_RestoreLeopardZone, "restoredleopardzone", request);
            sceneState.RemoveQuestNavIcon(QuestId.DA4_RestoreLeopardZone, QuestNavInfo.QuestIconType.QuestTarget, LeopardNavPoint);
            if (!sceneState.HasQuestNavIcon(QuestId.DA4_MemoCamouflage))
                sceneState.AddQuestNavIcon(QuestId.DA4_MemoCamouflage, QuestNavInfo.QuestIconType.QuestGiver, LeopardNavPoint);
            request.Add(sceneState);
            GetComponent<ActorHighlight>().enabled = true;
        }
        // One save request carries the new phase and, at phase 4, the quest condition and scene
        // state.
        request.Execute();
        SetUseIcon();
    }

    /// <summary>
    /// Handles every DialogEnded message. Node 51 assigns the restore quest and changes the nav
    /// icon from giver to target. Node 56 assigns the memo quest and removes its giver icon. The
    /// sugar dialog completes the "leopard" condition, ticks "luipaard" on SugarReceiversList and
    /// removes the beans. Changes go into args.ssr, and the mode is re-evaluated for any dialog.
    /// </summary>
    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Luipaard && args.node == ActivateRestoreLeopardZoneNode)
        {
            GetComponent<ActorHighlight>().enabled = false;
            GameController.Story.QuestMan.AssignQuest(QuestId.DA4_RestoreLeopardZone, args.ssr);
            sceneState.RemoveQuestNavIcon(QuestId.DA4_RestoreLeopardZone, QuestNavInfo.QuestIconType.QuestGiver, LeopardNavPoint);
            if (!sceneState.HasQuestNavIcon(QuestId.DA4_RestoreLeopardZone))
                sceneState.AddQuestNavIcon(QuestId.DA4_RestoreLeopardZone, QuestNavInfo.QuestIconType.QuestTarget, LeopardNavPoint);
            args.ssr.Add(sceneState);
        }
        if (args.dialog == DialogNames.DA4_Luipaard && args.node == ActivateMemoCamouflageQuestNode)
        {
            GetComponent<ActorHighlight>().enabled = false;
            GameController.Story.QuestMan.AssignQuest(QuestId.DA4_MemoCamouflage, args.ssr);
            sceneState.RemoveQuestNavIcon(QuestId.DA4_MemoCamouflage, QuestNavInfo.QuestIconType.QuestGiver, LeopardNavPoint);
            args.ssr.Add(sceneState);
        }
        if (args.dialog == DialogNames.DA4_LuipaardSuikerUseIcon)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "leopard", args.ssr);
            var receiversList = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            ActorState.EnsureItemOnChecklist(receiversList, "luipaard", args.ssr);

            sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LeopardNavPoint);
            args.ssr.Add(sceneState);
            // Relies on useIconPickResult having been set in OnItemPicked before this dialog was
            // started.
            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }
        UpdateState();
    }

    /// <summary>
    /// Clicks beyond InteractionDistance are ignored. InDiag starts the main dialog; Oneliners
    /// clears this object's balloons and shows the next line; Sleeping does nothing.
    /// </summary>
    void OnClick()
    {
        if (Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance)
            return;
        if (myState == MyStates.InDiag)
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Luipaard, dialogParams);
        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, LeopardOneliners.NextSentence, OnelinerAnchorName));
        }
    }

	/// <summary>
	/// The left collider is on from phase 1 and the right from phase 3: phase 0 has both off, phase
	/// 2 has left only, and phase 3 or more has both.
	/// </summary>
	private void DeactivateColliders(double phase)
	{
        if (phase < 3)
            GetComponent<LeopardZoneCollidersController>().EnableRightCollider(false);
        else
            GetComponent<LeopardZoneCollidersController>().EnableRightCollider(true);
        if(phase < 1)
            GetComponent<LeopardZoneCollidersController>().EnableLeftCollider(false);
        else
            GetComponent<LeopardZoneCollidersController>().EnableLeftCollider(true);
    }

    /// <summary>
    /// Registers for dialog endings and for quest assigned, updated and completed, which all rerun
    /// UpdateState; OnDisable removes the same four listeners.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

    /// <summary>
    /// Uninitialized is only the starting value, so the first real mode always differs from it.
    /// </summary>
    private enum MyStates
    {
        Uninitialized,
        Sleeping,
        InDiag,
        Oneliners
    }
}
