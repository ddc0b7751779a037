/*
 * Drives the camel leader in act four through three modes: a first talk, repeated gossip talks and
 * plain one-liners. It also offers a sugar use icon for the birth gift quest. Once the story and
 * actors are ready, the coroutine seeds the gossip flag and runs UpdateState, which runs again on
 * every dialog end and quest message. Giving sugar starts in OnItemPicked, which stores the pick
 * and opens the sugar dialog, and finishes in OnDialogEnded, which completes the camel condition
 * and removes the stored item from the backpack.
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
public class Act4_CamelBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Uninitialized is the enum default, so the first SetState call always takes effect.
    /// </summary>
    private enum MyStates
    {
        Uninitialized,
        First,
        GossipMode,
        Oneliners
    }

    /// <summary>
    /// Clicks work within 3 units; the use icon shows within 4 units and accepts object id 255.
    /// </summary>
    static readonly float InteractionDistance = 3f;
    static readonly float ShowIconDistance = 4f;
    static readonly int SugarBeansObjectId = 255;

    static readonly string OnelinerAnchorName = "OnelinerAnchor";
    static readonly string CamelName = "CamelLeader";
    static readonly string CamelUseTargetName = "CamelUseTarget";
    static readonly string CamelNavPoint = "navpoint46";

    /// <summary>
    /// Static, so one collection is shared by all camel instances; it holds keys
    /// oneliner_Kameel1_01 to _03.
    /// </summary>
    static readonly OnelinerCollection CamelOneliners = new OnelinerCollection(Enumerable.Range(1, 3).Select(i => "oneliner_Kameel1_0" + i).ToArray());

    DialogState camelDialogState;
    SceneState sceneState;

    MyStates myState;

    /// <summary>
    /// Portrait textures passed to every dialog this actor starts.
    /// </summary>
    Dictionary<string, Texture2D> dialogParams;
    /// <summary>
    /// Set by OnItemPicked and read when the sugar dialog ends, so that exact item can be removed.
    /// </summary>
    ItemPickedParams useIconPickResult;

    // Use this for initialization
    void Start () {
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
        // Polls once per frame until the story state and the actors are ready, since dialog and
        // scene states are read next.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        camelDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Kamelen);

        // "gossip" is set true and saved until the dialog first finishes; afterwards the value the
        // dialog left is kept, so the camel can move on to one-liners.
        if (!camelDialogState.GetBool("gossip") && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Kamelen))
        {
            camelDialogState.SetBool("gossip", true);
            StateSaveRequest.SaveState(camelDialogState);
        }

        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

        UpdateState();
    }

    void UpdateState()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;

        bool camelDialogFinished = dialogMan.IsDialogFinished(DialogNames.DA4_Kamelen);
        bool gossipMode = dialogMan.GetDialogState(DialogNames.DA4_Kamelen).GetBool("gossip");

        // Order matters: an unfinished first dialog wins over the gossip flag. Example: finished
        // with gossip true gives GossipMode, and finished with gossip false gives Oneliners.
        if (!camelDialogFinished)
        {
            SetState(MyStates.First);
        }
        else if (gossipMode)
        {
            SetState(MyStates.GossipMode);
        }
        else
        {
            SetState(MyStates.Oneliners);
        }

        // Runs on every update, while the highlight work in SetState only runs on a mode change.
        SetUseIcon();
    }

    void SetUseIcon()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        QuestManager questMan = GameController.Story.QuestMan;

        bool isBirthGiftActive = questMan.IsActive(QuestId.DA4_BirthGift);
        bool sugarGivenToCamel = dialogMan.IsDialogFinished(DialogNames.DA4_KamelenSuikerUseIcon);

        BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();

        // Sugar is accepted only while the birth gift quest is active and the camel's sugar dialog
        // has not finished; otherwise any existing target is destroyed.
        if (isBirthGiftActive && !sugarGivenToCamel)
        {
            if (itemTarget == null)
            {
                itemTarget = gameObject.AddComponent<BackpackItemTarget>();
                itemTarget.itemPickedTarget = gameObject;
                itemTarget.showIconDistance = ShowIconDistance;
            }
            // Init runs on every refresh and reuses the component added the first time.
            itemTarget.Init(gameObject.FindChild(CamelUseTargetName).transform, SugarBeansObjectId);
        }
        else if (itemTarget != null)
        {
            Destroy(itemTarget);
        }
    }

    void SetState(MyStates state)
    {
        if (state == myState)
        {
            return;
        }

        myState = state;

        ActorHighlight highlight = GetComponent<ActorHighlight>();

        switch (state)
        {
            // The highlight marks only the first, unfinished talk.
            case MyStates.First:
                highlight.enabled = true;
                break;
            case MyStates.GossipMode:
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
        // Only picks aimed at the object named CamelLeader start the sugar dialog.
        if (pickResult.targetObject.name == CamelName)
        {
            useIconPickResult = pickResult;
            OnGaveSugaredAlmondsToCamel();
        }
    }

    private void OnGaveSugaredAlmondsToCamel()
    {
        GameController.Story.DialogMan.StartDialog(DialogNames.DA4_KamelenSuikerUseIcon, dialogParams);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_KamelenSuikerUseIcon)
        {
            // The condition, the kameel checklist entry, the nav icon removal and the item removal
            // all go into the dialog's save request. This relies on useIconPickResult having been
            // set by OnItemPicked.
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "camel", args.ssr);

            Actor robinsFriends = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            robinsFriends.EnsureItemOnChecklist("kameel", args.ssr);

            sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, CamelNavPoint);
            args.ssr.Add(sceneState);

            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }

        UpdateState();
    }

    void OnClick()
    {
        // Clicks from further away than 3 units do nothing.
        if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
        {
            return;
        }

        // First mode and gossip mode both open the same DA4_Kamelen dialog. The gossip flag that
        // dialog leaves decides which mode follows.
        if (myState == MyStates.First || myState == MyStates.GossipMode)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Kamelen, dialogParams);
        }

        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            UIController.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, CamelOneliners.NextSentence, OnelinerAnchorName));
        }
    }

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable.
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
}
