/*
 * Runs a clickable actor that offers its dialog while the gifts or instruments quest is assigned,
 * cycles through one-liners otherwise, and handles returning from the marble minigame. Start
 * builds the one-liners, then InitializeBehaviour waits for the story state, creates the highlight
 * and item giver, checks the minigame result and sets the first state. Only after that are the
 * dialog and quest listeners added. SetState also keeps the marble quest's navigation icons in
 * step. Ending the dialog on node 20 marks the instrument as given before GiveItemsIfNeeded runs.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_KangarooBehaviour : MonoBehaviour, IPointerClickHandler
{
    enum MyStates
    {
        Uninitialized,
        HasDialog,
        InDialog,
        Oneliners
    }

    /// <summary>
    /// This is the distance in world units used by PlayerIsInRange, which this actor measures
    /// itself from its own position to the player's.
    /// </summary>
    private static readonly float InteractionDistance = 3.0f;
    static readonly string GaveInstrumentAnimTriggerName = "Idle";
    static readonly string OnelinerAnchorName = "OneLinerAnchor";
    static readonly string WonMarbleGameName = "WonMarbleGame";
    static readonly string ListEntryName = "kangaroo";

    public GameObject instrument;
    public static string GameFinishedSpawn = "EndMarbleGameSpawn";
    
    private Animator anim;
    private OnelinerCollection oneliners;
    private MatchThreeParams marbleGameResult;
    private Act3_InstrumentAndPresentGiver itemGiver;
    private MyStates myState;
    private ActorHighlight highlight;

    private bool PlayerIsInRange { get { return Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) <= InteractionDistance; } }

    IEnumerator Start()
    {
        // Range(1, 3) yields 1, 2 and 3, giving one group of three keys ending in _01, _02 and
        // _03.
        oneliners = new OnelinerCollection(new[] {
            Enumerable.Range(1, 3).Select(i => "oneliner_KangoeChamp_voorSpeurderWon_0" + i).ToArray()
        });

        // Listeners are added only after initialization finishes, so no message reaches
        // UpdateState before the highlight and item giver exist.
        yield return StartCoroutine(InitializeBehaviour());

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    void OnQuestUpdate(QuestMessageArgs args)
    {
        UpdateState();
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        
        anim = gameObject.GetComponent<Animator>();
        highlight = gameObject.AddComponent<ActorHighlight>();
        itemGiver = gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        itemGiver.Init(DialogNames.DA3_Kangoeroe, ListEntryName, ActorId.Didgeridoo, ActorId.DragonGift);

        CheckMarbleGameResult();
        UpdateState();
    }

    private void CheckMarbleGameResult()
    {
        // The scene parameter only casts to MatchThreeParams when it is of that type; any other
        // value gives null and the method exits.
        marbleGameResult = GameController.Instance.GetSceneParam() as MatchThreeParams;
        // Reaching the target counts as a win: a score of 100 against a target of 100 passes,
        // while 99 returns with nothing changed.
        if (marbleGameResult == null || marbleGameResult.Score < marbleGameResult.TargetScore)
        {
            return;
        }

        // The dialog flag and the quest condition share one save request, which is executed at
        // once, before the nav icons are removed.
        var ssr = new StateSaveRequest();
        var dialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Kangoeroe);
        dialogState.SetBool(WonMarbleGameName, true);
        ssr.Add(dialogState);

        GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_MarbleChamp, QuestConditions.DA3_MarbleChamp.BecameMarbleChamp, ssr);
        ssr.Execute();

        var state = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        state.RemoveQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestGiver, "navpoint43");
        state.RemoveQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestTarget, "navpoint43");
    }

    private void UpdateState()
    {
        var qm = GameController.Story.QuestMan;
        // Assignment of either quest is enough here; whether the items were already given is not
        // checked.
        if (qm.IsAssigned(QuestId.DA3_CollectGifts) || qm.IsAssigned(QuestId.DA3_FetchInstruments))
        {
            SetState(MyStates.HasDialog);
        }
        else
        {
            SetState(MyStates.Oneliners);
        }
    }

    private void SetState(MyStates state)
    {
        // There is no early return, so every call re-evaluates the nav icons and, once the
        // instrument is given, sets the animator trigger again.
        myState = state;
        highlight.enabled = myState == MyStates.HasDialog;

        if (myState == MyStates.HasDialog)
        {
            var dierieAct3State = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            // Before the marble quest is assigned, the actor carries its quest-giver icon at
            // navpoint43. Once the quest is assigned but not completed, that icon is swapped for a
            // target icon. The HasQuestNavIcon check keeps the swap from repeating on later calls.
            if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA3_MarbleChamp))
            {
                dierieAct3State.AddQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestGiver, "navpoint43");
            }
            else if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_MarbleChamp) &&
                !dierieAct3State.HasQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestTarget))
            {
                dierieAct3State.RemoveQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestGiver, "navpoint43");
                dierieAct3State.AddQuestNavIcon(QuestId.DA3_MarbleChamp, QuestNavInfo.QuestIconType.QuestTarget, "navpoint43");
            }
        }
        else if (myState == MyStates.InDialog)
        {
            // The portrait dictionary from this object's DialogPortraitContainer is passed along
            // when the dialog starts.
            var dict = GetComponent<DialogPortraitContainer>().AsDictionary;
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Kangoeroe, dict);
        }

        // The held instrument is hidden and the trigger set only after the instrument really
        // reached the backpack; otherwise the animator is left as it is.
        if (itemGiver.ActuallyGaveInstrument)
        {
            instrument.SetActive(false);
            anim.SetTrigger(GaveInstrumentAnimTriggerName);
        }
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    private void OnClick()
    {
        if (!PlayerIsInRange)
        {
            return;
        }
        
        // The else-if keeps a click that opens the dialog from also showing a one-liner.
        if (myState == MyStates.HasDialog)
        {
            SetState(MyStates.InDialog);
        }
        else if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            // The balloon is created with OnelinerAnchorName as its anchor name.
            UIController.Instance.ShowOnelinerBalloon(
                new BalloonParams(gameObject, oneliners.NextSentence, OnelinerAnchorName));
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.DA3_Kangoeroe)
        {
            return;
        }

        // Ending on node 20 marks the instrument as handed over. GiveItemsIfNeeded then gives it
        // and sends UpdateState back to this object.
        if (args.node == 20)
        {
            itemGiver.GaveInstrumentState = true;
        }

        itemGiver.GiveItemsIfNeeded(args.ssr);
    }
}
