/*
 * Drives one story actor in the third act. A click starts whichever of two dialogs is current, and
 * UpdateState works out that choice from the saved story state, along with the quest nav icons,
 * the triangle prop and its holder's animation, the backpack drop target and the highlight. Start
 * waits in InitializeBehaviour until the story state is loaded and adds the highlight and
 * item-giver components. Only after that does it subscribe to dialog, quest and purchase messages,
 * so no handler reaches UpdateState before those components exist. Coming back from the drawing
 * game completes the gift paper condition, and ending the gift paper dialog can assign the purple
 * paint quest or hand over items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

public class Act3_DonkeyBehaviour : MonoBehaviour, IPointerClickHandler
{
    public GameObject triangle;
    public Animator buddyHoldingTriangle;
    
    public Transform targetAnchor;
    public Transform drawGameEndSpawn;

    /// <summary>
    /// Portrait textures passed to every dialog this actor starts; filled once at the top of Start.
    /// </summary>
    private Dictionary<string, Texture2D> dialogParams;

    /// <summary>
    /// Drop target for backpack items; UpdateState creates it only when first needed and replaces
    /// it when the accepted items change.
    /// </summary>
    private BackpackItemTarget target;

    private Act3_InstrumentAndPresentGiver itemGiver;

    private ActorHighlight highlight;

    /// <summary>
    /// Dialog that a click starts; only UpdateState sets it, so it stays null until
    /// InitializeBehaviour reaches its first UpdateState call.
    /// </summary>
    private string currentDialog;
    
    private IEnumerator Start()
    {
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
        yield return StartCoroutine(InitializeBehaviour());
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
        Messenger.AddListener<Actor>(Messages.ItemPurchased, OnItemPurchased);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as used once the dialog has been requested.
        eventData.Use();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
        Messenger.RemoveListener<Actor>(Messages.ItemPurchased, OnItemPurchased);
    }

    private void OnQuestUpdate(QuestMessageArgs args)
    {
        UpdateState();
    }

    private void OnItemPurchased(Actor a)
    {
        UpdateState();
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        highlight = gameObject.AddComponent<ActorHighlight>();
        
        itemGiver = gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        // Ties the item giver to the gift paper dialog and the triangle actor; UpdateState and
        // OnDialogEnded read and set its instrument flags.
        itemGiver.Init(DialogNames.DA3_GeschenkPapierTriangel, ActorId.Triangle);
        
        // when coming back from the gift paper drawing game, assume the shapes were drawn
        if (MonoSingleton<GameController>.Instance.PreviousScene == GlobalNames.GameDrawName)
        {
            // The condition change is collected on a fresh save request, and Execute runs right
            // after so it is issued before UpdateState reads quest state.
            StateSaveRequest request = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(
                QuestId.DA3_GiftPaper, QuestConditions.DA3_GiftPaper.MadeGiftPaper, request);
            request.Execute();
        }
        
        UpdateState();
    }

    private void UpdateState()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        QuestManager questMan = GameController.Story.QuestMan;
        BackPack backPack = GameController.Story.BackPack;

        // The first dialog stays current until it is finished; OnDialogEnded calls UpdateState
        // when it ends, which switches clicks to the gift paper dialog.
        if (!dialogMan.IsDialogFinished(DialogNames.DA3_RegenboogverfIsChillGast))
        {
            currentDialog = DialogNames.DA3_RegenboogverfIsChillGast;
        }
        else
        {
            currentDialog = DialogNames.DA3_GeschenkPapierTriangel;
        }
        
        
        SceneState state = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        // The quest giver icon is added only while gift wrapping is active, the backpack holds at
        // least one wrapping paper, and purple paint has been neither started nor finished.
        if (questMan.IsActive(QuestId.DA3_WrapGifts) && 
            WrappingPaper.WrappingPaperIds.Any(backPack.ContainsActorByObjectId) &&
            !questMan.IsActive(QuestId.DA3_PurplePaint) &&
            !questMan.IsCompleted(QuestId.DA3_PurplePaint))
        {
            state.AddQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestGiver, "navpoint28");
        }

        // Once purple paint is assigned, the giver icon is removed again; OnDialogEnded adds a
        // separate target icon for that quest.
        if (questMan.IsAssigned(QuestId.DA3_PurplePaint))
        {
            state.RemoveQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestGiver, "navpoint28");
        }
        
        // When the instrument was actually handed over, the held triangle is hidden and the holder
        // switches animation; otherwise the holding trigger is set again on every update.
        if (itemGiver.ActuallyGaveInstrument)
        {
            triangle.SetActive(false);
            buddyHoldingTriangle.SetTrigger(GaveInstrumentAnimTriggerName);
        }
        else
        {
            buddyHoldingTriangle.SetTrigger(GotInstrumentAnimTriggerName);
        }
        
        
        if (questMan.IsActive(QuestId.DA3_PurplePaint))
        {
            // An existing target is reused, so repeated updates never add a second component;
            // while paint is active the target accepts the purple bucket.
            if (target == null)
            {
                target = gameObject.AddComponent<BackpackItemTarget>();
            }
            target.Init(targetAnchor, ActorId.BucketPurple);
        }

        if (questMan.IsCompleted(QuestId.DA3_PurplePaint))
        {
            // After the paint quest completes, a target whose accepted ids include 202 is
            // destroyed, and a target for all wrapping paper ids takes its place.
            if (target != null && target.usableActorIds.Contains(202))
            {
                Destroy(target);
                target = null;
            }

            if (target == null)
            {
                target = gameObject.AddComponent<BackpackItemTarget>();
            }
            target.Init(targetAnchor, WrappingPaper.WrappingPaperIds);
        }
        
        // Because && binds tighter than ||, there are three alternatives: the first dialog is
        // still current; instruments are being fetched and the giver has not given its instrument;
        // or gifts are being wrapped, purple paint is unassigned and a wrapping paper is carried.
        // Example: with the first dialog unfinished, the highlight is on whatever the quests say.
        highlight.enabled = currentDialog == DialogNames.DA3_RegenboogverfIsChillGast ||
                            questMan.IsActive(QuestId.DA3_FetchInstruments) && !itemGiver.GaveInstrumentState ||
                            questMan.IsActive(QuestId.DA3_WrapGifts) && !questMan.IsAssigned(QuestId.DA3_PurplePaint) && WrappingPaper.WrappingPaperIds.Any(backPack.ContainsActorByObjectId);
    }

    private void OnClick()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        dialogMan.StartDialog(currentDialog, dialogParams);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Ending the first dialog switches currentDialog through UpdateState; every other dialog
        // except the gift paper one returns on the next check.
        if (args.dialog == DialogNames.DA3_RegenboogverfIsChillGast)
        {
            UpdateState();
        }
        if (args.dialog != DialogNames.DA3_GeschenkPapierTriangel) return;
        
        
        // The ending node decides the outcome: node 52 records that the instrument was given, and
        // node 43 or 46 starts the purple paint quest.
        if (args.node == 52)
        {
            itemGiver.GaveInstrumentState = true;
        }
        
        if (args.node == 43 || args.node == 46)
        {
            SceneState state = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            // The target icon is added only if absent, so reaching these nodes again never
            // duplicates it.
            if (!state.HasQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestTarget))
            {
                state.AddQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestTarget, "navpoint28");
            }
            GameController.Story.QuestMan.AssignQuest(QuestId.DA3_PurplePaint, args.ssr);
        }

        // Runs on every ending of the gift paper dialog, on the same save request as the changes
        // above.
        itemGiver.GiveItemsIfNeeded(args.ssr);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Handing in the purple bucket removes it and completes the paint condition; the request
        // callback then clears the target icon and starts the follow-up dialog.
        if (ipp.pickedItem.State.ObjectId == (int)ActorId.BucketPurple)
        {
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_PurplePaint,
                QuestConditions.DA3_PurplePaint.GavePurplePaint, ipp.ssr);
            ipp.ssr.AddCallback((result) =>
            {
                OnPurplePaintCompleted();
                GameController.Story.DialogMan.StartDialog(DialogNames.DA3_EzelPaarseVerfUseIcon, dialogParams);
            });
        }

        // A wrapping paper starts the drawing game with that paper's image and work index, passing
        // this scene and drawGameEndSpawn's name for the return, where InitializeBehaviour
        // completes the gift paper condition.
        if (WrappingPaper.IsWrappingPaper(ipp.pickedItem))
        {
            var paper = ipp.pickedItem.ActorInstance.GetComponent<WrappingPaper>();

            var gameParams = ScriptableObject.CreateInstance<DrawGameParams>();
            gameParams.ImageId = paper.DrawingBaseID;
            gameParams.WorkIndex = paper.DrawingWorkIndex;
            gameParams.ActorId = ipp.pickedItem.Id;
            
            GameController.Instance.StartGame(GlobalNames.GameDrawName, drawGameEndSpawn.name, GameController.Instance.CurrentScene, true, gameParams);
        }
    }

    private void OnPurplePaintCompleted()
    {
        SceneState state = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        // Removes the target icon only if it is present, so running this again changes nothing.
        if (state.HasQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestTarget))
        {
            state.RemoveQuestNavIcon(QuestId.DA3_PurplePaint, QuestNavInfo.QuestIconType.QuestTarget, "navpoint28");
        }
    }

    private void PlayDonkeyAudio()
    {
    }

    /// <summary>
    /// Assigns both gift quests on the same save request given by the caller.
    /// </summary>
    public static void SetWrapGiftsQuest(StateSaveRequest ssr)
    {
        GameController.Story.QuestMan.AssignQuest(QuestId.DA3_WrapGifts, ssr);
        GameController.Story.QuestMan.AssignQuest(QuestId.DA3_GiftPaper, ssr);
    }

    private static readonly string GotInstrumentAnimTriggerName = "HoldingTriangle";
    private static readonly string GaveInstrumentAnimTriggerName = "ClassIdle2";

}
