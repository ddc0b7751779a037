/*
 * Runs the lion NPC. After the story state loads, it finds the separate lion body object and gives
 * it a highlight if it has none. It then picks grey or colored skins and dialog portraits from
 * whether PurpleKing is completed, and sets the interaction mode. The lion first accepts sugar
 * beans for the birth gift quest, then purple paint once its main dialog has finished. Painting
 * recolors it at once, and the paint dialog completes PurpleKing and puts the restore quest giver
 * icon on the leopard's nav point. Dialog endings and quest messages rerun UpdateState.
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
public class Act4_LionBehaviour : MonoBehaviour, IPointerClickHandler
{
    static readonly float InteractionDistance = 3f;
    static readonly float ShowIconDistance = 4f;
    static readonly int SugarBeansObjectId = 255;
    /// <summary>
    /// Backpack object id accepted once the main lion dialog has finished and the paint dialog has
    /// not.
    /// </summary>
    static readonly int PurplePaintObjectId = 202;

    static readonly string OnelinerAnchorName = "OneLinerAnchor";
    private const string SugarBeansObjectName = "SugarBeans";
    /// <summary>
    /// Declared const so it can serve as a case label in the switch on the picked item's name.
    /// </summary>
    private const string PurplePaintObjectName = "BucketPurple";
    static readonly string LionName = "Lion";
    static readonly string LionUseTargetName = "LionUseTarget";
    static readonly string LionNavPoint = "navpoint40";
    /// <summary>
    /// Leopard's nav point, where the paint dialog adds the RestoreLeopardZone quest giver icon.
    /// </summary>
    static readonly string LeopardNavPoint = "navpoint6";
    /// <summary>
    /// Keys compared in SetDialogPortrait; only the colored key selects the colored portraits.
    /// </summary>
    static readonly string DialogPortraitGrey = "grey";
    static readonly string DialogPotraitColored = "colored";
    /// <summary>
    /// Scene path used once by GameObject.Find to reach the body whose highlight follows this
    /// object's.
    /// </summary>
    static readonly string lionBodyPath = "Story/Lion/NPC_Lion";

    /// <summary>
    /// Five keys built as prefix plus 1 to 5, e.g. i = 2 gives "oneliner_LeeuwPantoffels_02".
    /// </summary>
    static readonly OnelinerCollection LionOneliners = new OnelinerCollection(Enumerable.Range(1, 5).Select(i => "oneliner_LeeuwPantoffels_0" + i).ToArray());

    SceneState sceneState;
    MyStates myState = MyStates.Uninitialized;
    /// <summary>
    /// Replaced by SetDialogPortrait, so later dialogs use the portrait that matches the lion's
    /// colour.
    /// </summary>
    Dictionary<string, Texture2D> dialogParams;
    GameObject lionBody;
    ItemPickedParams useIconPickResult;

    public void Start()
    {
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
		eventData.Use();
    }

    /// <summary>
    /// Waits until story state and actors are ready, then sets portrait and skin before the mode so
    /// the first dialog already uses the right colour.
    /// </summary>
    IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        lionBody = GameObject.Find(lionBodyPath);
        // The body gets a highlight if it lacks one, because SetState and OnDialogEnded read the
        // body's ActorHighlight and use it directly.
        if (lionBody.GetComponent<ActorHighlight>() == null)
            lionBody.AddComponent<ActorHighlight>();
        SetLionDialogPortrait();
        SetLionColor();
        UpdateState();
    }

    /// <summary>
    /// Skin and mane are switched together, colored only once PurpleKing is completed.
    /// </summary>
    void SetLionColor()
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA4_PurpleKing))
        {
            gameObject.GetComponent<ChangeLionSkin>().SetColored();
            gameObject.GetComponent<ChangeLionManeSkin>().SetColored();
        }
        else
        {
            gameObject.GetComponent<ChangeLionSkin>().SetGrey();
            gameObject.GetComponent<ChangeLionManeSkin>().SetGrey();
        }
    }

    void SetLionDialogPortrait()
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA4_PurpleKing))
            SetDialogPortrait(DialogPotraitColored);
        else
            SetDialogPortrait(DialogPortraitGrey);
    }

    /// <summary>
    /// Any value other than the colored key yields the grey portraits.
    /// </summary>
    void SetDialogPortrait(string type)
    {
        if (type.Equals(DialogPotraitColored))
            dialogParams = GetComponent<ChangeLionDialogPortrait>().GetColoredPortrait();
        else
            dialogParams = GetComponent<ChangeLionDialogPortrait>().GetGreyPortrait();
    }

    /// <summary>
    /// InDiag holds only between the sugar beans being given and PurpleKing being completed; before
    /// the beans and after the quest, the lion speaks one-liners.
    /// </summary>
    void UpdateState() 
    {
        var dm = GameController.Story.DialogMan;
        var qm = GameController.Story.QuestMan;
        var isGivenSugarBeans = dm.IsDialogFinished(DialogNames.DA4_LeeuwSuikerUseIcon);
        var hasCompletedFirstQuest = qm.IsCompleted(QuestId.DA4_PurpleKing);
        if (isGivenSugarBeans && !hasCompletedFirstQuest)
            SetState(MyStates.InDiag);
        else
            SetState(MyStates.Oneliners);
        SetUseIcon();
    }

    /// <summary>
    /// Keeps an existing BackpackItemTarget and re-inits it. Sugar beans are wanted while BirthGift
    /// is active and the beans dialog is unfinished. Otherwise paint is wanted from the end of the
    /// main dialog until the paint dialog has finished. With neither, the target is removed.
    /// </summary>
    void SetUseIcon()
    {
        var dm = GameController.Story.DialogMan;
        var qm = GameController.Story.QuestMan;
        var isSugarBeansQuestActive = qm.IsActive(QuestId.DA4_BirthGift);
        var isGivenSugarBeans = dm.IsDialogFinished(DialogNames.DA4_LeeuwSuikerUseIcon);
        var isGivenPaint = dm.IsDialogFinished(DialogNames.DA4_LeeuwUseIconVerf);
        // Paint is accepted once the main lion dialog has finished.
        var hasFinishedLionDialog = dm.IsDialogFinished(DialogNames.DA4_Leeuw);
        var comp = GetComponent<BackpackItemTarget>();
        if (isSugarBeansQuestActive && !isGivenSugarBeans)
        {
            if (comp == null)
            {
                comp = gameObject.AddComponent<BackpackItemTarget>();
                comp.itemPickedTarget = gameObject;
                comp.showIconDistance = ShowIconDistance;
            }
            comp.Init(gameObject.FindChild(LionUseTargetName).transform, SugarBeansObjectId);
        }
        else if (hasFinishedLionDialog && !isGivenPaint)
        {
            if (comp == null)
            {
                comp = gameObject.AddComponent<BackpackItemTarget>();
                comp.itemPickedTarget = gameObject;
                comp.showIconDistance = ShowIconDistance;
            }
            comp.Init(gameObject.FindChild(LionUseTargetName).transform, PurplePaintObjectId);
        }
        else if (comp != null)
        {
            Destroy(comp);
        }
    }

    /// <summary>
    /// In InDiag, both highlights are turned on only while the main dialog is unfinished; Oneliners
    /// turns both off.
    /// </summary>
    void SetState(MyStates state) 
    {
        if (state == myState)
            return;
        myState = state;
        var highlight = GetComponent<ActorHighlight>();
        if (lionBody == null)
            return;
        var bodyHighlight = lionBody.GetComponent<ActorHighlight>();
        switch (state) 
        {
            case MyStates.InDiag:
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Leeuw))
                {
                    highlight.enabled = true;
                    bodyHighlight.enabled = true;
                }
                break;
            case MyStates.Oneliners:
                highlight.enabled = false;
                bodyHighlight.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Only picks aimed at the object named Lion are handled; the use target itself stays until
    /// SetUseIcon removes it.
    /// </summary>
    void OnItemPicked(ItemPickedParams pickResult)
    {
        if (pickResult.targetObject.name == LionName)
        {
            useIconPickResult = pickResult;
            OnGaveUseIconItemToLion(pickResult);
        }
    }

    void OnGaveUseIconItemToLion(ItemPickedParams pickResult)
    {
        switch (pickResult.pickedItem.Name)
        {
            case SugarBeansObjectName:
                GameController.Story.DialogMan.StartDialog(DialogNames.DA4_LeeuwSuikerUseIcon, dialogParams);
                break;
            case PurplePaintObjectName:
                // The colored portrait is set before StartDialog so the paint dialog already shows
                // it; the skins are recolored right after.
                SetDialogPortrait(DialogPotraitColored);
                GameController.Story.DialogMan.StartDialog(DialogNames.DA4_LeeuwUseIconVerf, dialogParams);
                gameObject.GetComponent<ChangeLionSkin>().SetColored();
                gameObject.GetComponent<ChangeLionManeSkin>().SetColored();
                break;
        }
    }

    /// <summary>
    /// The sugar dialog completes the "lion" condition and ticks "leeuw". While the main dialog is
    /// unfinished and no PurpleKing icon exists, it swaps the BirthGift target icon for a
    /// PurpleKing giver icon, then removes the beans. The main dialog turns off both highlights,
    /// assigns PurpleKing and swaps its icon to target. The paint dialog completes PurpleKing,
    /// moves the next quest's icon to the leopard and removes the paint.
    /// </summary>
    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog.Equals(DialogNames.DA4_LeeuwSuikerUseIcon))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "lion", args.ssr);
            var receiversList = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            ActorState.EnsureItemOnChecklist(receiversList, "leeuw", args.ssr);
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Leeuw))
                if (!sceneState.HasQuestNavIcon(QuestId.DA4_PurpleKing))
                {
                    sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LionNavPoint);
                    if (!sceneState.HasQuestNavIcon(QuestId.DA4_PurpleKing))
                        sceneState.AddQuestNavIcon(QuestId.DA4_PurpleKing, QuestNavInfo.QuestIconType.QuestGiver, LionNavPoint);
                    args.ssr.Add(sceneState);
                }
            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }
        if (args.dialog.Equals(DialogNames.DA4_Leeuw))
        {
            GetComponent<ActorHighlight>().enabled = false;
            lionBody.GetComponent<ActorHighlight>().enabled = false;
            GameController.Story.QuestMan.AssignQuest(QuestId.DA4_PurpleKing, args.ssr);
            sceneState.RemoveQuestNavIcon(QuestId.DA4_PurpleKing, QuestNavInfo.QuestIconType.QuestGiver, LionNavPoint);
            if (!sceneState.HasQuestNavIcon(QuestId.DA4_PurpleKing))
                sceneState.AddQuestNavIcon(QuestId.DA4_PurpleKing, QuestNavInfo.QuestIconType.QuestTarget, LionNavPoint);
            args.ssr.Add(sceneState);
        }
        if (args.dialog.Equals(DialogNames.DA4_LeeuwUseIconVerf))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_PurpleKing, "paintedking", args.ssr);
            sceneState.RemoveQuestNavIcon(QuestId.DA4_PurpleKing, QuestNavInfo.QuestIconType.QuestTarget, LionNavPoint);
            if (!sceneState.HasQuestNavIcon(QuestId.DA4_RestoreLeopardZone))
                sceneState.AddQuestNavIcon(QuestId.DA4_RestoreLeopardZone, QuestNavInfo.QuestIconType.QuestGiver, LeopardNavPoint);
            args.ssr.Add(sceneState);
            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }
        UpdateState();
    }

    /// <summary>
    /// Clicks beyond InteractionDistance are ignored; InDiag starts the main dialog, and Oneliners
    /// replaces any balloon on this object with the next line.
    /// </summary>
    void OnClick()
    {
        if (Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance)
            return;
        if (myState == MyStates.InDiag)
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Leeuw, dialogParams);
        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, LionOneliners.NextSentence, OnelinerAnchorName));
        }
    }

    /// <summary>
    /// Same four subscriptions as the leopard; OnDisable removes them so a disabled lion ignores
    /// dialog and quest messages.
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
        InDiag,
        Oneliners
    }
}
