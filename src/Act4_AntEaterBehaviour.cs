/*
 * Drives the anteater leader in act four. It waits for the story to load, clears the saved angry
 * and finished flags, and then keeps its click behaviour, highlight and sugar use icon in step
 * with quest and dialog progress. Start launches the initialization coroutine, and UpdateState
 * runs again whenever a dialog ends or a quest is assigned, updated or completed. Giving sugar
 * starts in OnItemPicked, which remembers the pick and opens the sugar dialog, and finishes in
 * OnDialogEnded, which completes the quest condition and takes that item out of the backpack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act4_AntEaterBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Behaviour modes. A fresh instance holds Uninitialized, the enum default, so the first
    /// SetState call always takes effect.
    /// </summary>
    private enum MyStates
    {
        Uninitialized,
        TellsSecret,
        IsAngry,
        Oneliners,
    }

    /// <summary>
    /// Maximum distance, in world units, between anteater and player for a click to do anything.
    /// </summary>
    static readonly float InteractionDistance = 3f;
    static readonly float ShowIconDistance = 4f;
    /// <summary>
    /// Object id of the item the use icon accepts, followed by the dialog node ids that
    /// OnDialogEnded reacts to.
    /// </summary>
    static readonly int SugarBeansObjectId = 255;
    static readonly int ToldAnteaterSecretNode = 39;
    static readonly int EndOfSecretDiagNodeOne = 32;
    static readonly int EndOfSecretDiagNodeTwo = 35;

    static readonly string OnelinerAnchorName = "OneLinerAnchor";
    static readonly string AnteaterName = "AnteaterLeader";
    static readonly string AnteaterUseTargetName = "AnteaterUseTarget";
    static readonly string AnteaterNavPoint = "navpoint45";

    OnelinerCollection AnteaterOneliners;
    DialogState anteaterDialogState;
    SceneState sceneState;

    MyStates myState;

    /// <summary>
    /// Portrait textures from DialogPortraitContainer, passed to every dialog this actor starts.
    /// </summary>
    Dictionary<string, Texture2D> dialogParams;
    /// <summary>
    /// Pick kept from OnItemPicked until the sugar dialog ends, so OnDialogEnded can remove that
    /// exact item from the backpack.
    /// </summary>
    ItemPickedParams useIconPickResult;
    
    void Start()
    {
        // Range(1, 3) yields 1, 2, 3, giving keys oneliner_MiereneterPantoffels_01 to _03.
        AnteaterOneliners = new OnelinerCollection(Enumerable.Range(1, 3).Select(i => "oneliner_MiereneterPantoffels_0" + i).ToArray());

        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;

        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as used once the click has been handled.
        eventData.Use();
    }

    IEnumerator InitializeBehaviour()
    {
        // Dialog state and actors are read below, so this polls once per frame until both the
        // story state and the actors are ready.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        anteaterDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Miereneter);

        // Both flags are cleared on every load, so anger from an earlier session does not carry
        // over. Each save runs only when its flag was actually set.
        if (anteaterDialogState.GetBool("isAngry"))
        {
            anteaterDialogState.SetBool("isAngry", false);
            StateSaveRequest.SaveState(anteaterDialogState);
        }
        if (anteaterDialogState.GetBool("isfinished"))
        {
            anteaterDialogState.SetBool("isfinished", false);
            StateSaveRequest.SaveState(anteaterDialogState);
        }

        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

        UpdateState();
    }

    /// <summary>
    /// Runs after initialization and after every dialog end or quest message. It always selects
    /// Oneliners here and then refreshes the use icon.
    /// </summary>
    void UpdateState()
    {
        SetState(MyStates.Oneliners);
        SetUseIcon();
    }

    void SetUseIcon()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        QuestManager questMan = GameController.Story.QuestMan;

        bool isBirthGiftActive = questMan.IsActive(QuestId.DA4_BirthGift);
        bool sugarGivenToAnteater = dialogMan.IsDialogFinished(DialogNames.DA4_MiereneterSuikerUseIcon);

        BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();

        // The use icon exists only while the birth gift quest is active and the sugar dialog has
        // not finished; otherwise any existing target is destroyed.
        if (isBirthGiftActive && !sugarGivenToAnteater)
        {
            // The component is added once and then reused. Init is called on every refresh, so the
            // target child and accepted item id are set again each time.
            if (itemTarget == null)
            {
                itemTarget = gameObject.AddComponent<BackpackItemTarget>();
                itemTarget.itemPickedTarget = gameObject;
                itemTarget.showIconDistance = ShowIconDistance;
            }
            itemTarget.Init(gameObject.FindChild(AnteaterUseTargetName).transform, SugarBeansObjectId);
        }
        else if (itemTarget != null)
        {
            Destroy(itemTarget);
        }
    }

    void SetState(MyStates state)
    {
        // Asking for the current state again changes nothing, so the highlight is only touched on
        // a real change.
        if (state == myState)
        {
            return;
        }

        myState = state;

        ActorHighlight highlight = GetComponent<ActorHighlight>();

        switch (state)
        {
            // Highlight is on only while the anteater is in the secret-telling mode.
            case MyStates.TellsSecret:
                highlight.enabled = true;
                break;
            case MyStates.IsAngry:
                highlight.enabled = false;
                break;
            case MyStates.Oneliners:
                highlight.enabled = false;
                break;
            default:
                break;
        }
    }

    void OnItemPicked(ItemPickedParams pickResult)
    {
        // Only picks aimed at the object named AnteaterLeader count; all other picks are ignored.
        if (pickResult.targetObject.name == AnteaterName )
        {
            useIconPickResult = pickResult;
            OnGaveSugaredAlmondsToAntEater();
        }
    }

    void OnGaveSugaredAlmondsToAntEater()
    {
        GameController.Story.DialogMan.StartDialog(DialogNames.DA4_MiereneterSuikerUseIcon, dialogParams);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Miereneter)
        {
            // Either ending node of the main dialog marks the secret as told. The state joins the
            // dialog's save request rather than being saved on its own.
            if (args.node == EndOfSecretDiagNodeOne || args.node == EndOfSecretDiagNodeTwo)
            {
                anteaterDialogState.SetBool("toldSecret", true);
                args.ssr.Add(anteaterDialogState);
            }
        }

        // Reaching node ToldAnteaterSecretNode of the DA4_MemoOlifant dialog sets the anteater's
        // angry flag.
        if (args.dialog == DialogNames.DA4_MemoOlifant && args.node == ToldAnteaterSecretNode)
        {
            anteaterDialogState.SetBool("isAngry", true);
            args.ssr.Add(anteaterDialogState);
        }

        if (args.dialog == DialogNames.DA4_MiereneterSuikerUseIcon)
        {
            // When the sugar dialog ends, the anteater condition, the miereneter checklist entry,
            // the nav icon removal and the item removal all go into the dialog's save request.
            // This relies on useIconPickResult having been set by OnItemPicked.
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "anteater", args.ssr);

            Actor robinsFriends = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            robinsFriends.EnsureItemOnChecklist("miereneter", args.ssr);

            sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, AnteaterNavPoint);
            args.ssr.Add(sceneState);

            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }

        UpdateState();
    }

    void OnClick()
    {
        // Clicks from further away than InteractionDistance (3 units) are ignored.
        if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
        {
            return;
        }

        if (myState == MyStates.TellsSecret || myState == MyStates.IsAngry)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Miereneter, dialogParams);
        }
        if (myState == MyStates.Oneliners)
        {
            // Any balloon already on this object is removed first, so one-liners do not stack.
            UGUIBalloonController.RemoveBalloons(gameObject);
            UIController.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, AnteaterOneliners.NextSentence, OnelinerAnchorName));
        }
    }

    void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so a disabled anteater reacts to no
        // dialog or quest messages.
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
}
