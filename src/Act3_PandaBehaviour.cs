/*
 * Runs a clickable actor that offers its dialog while the gifts or instruments quest still needs
 * something from it, and that involves the gamble quest on the way to its instrument. Start fills
 * two one-liner groups, then waits for the story state before creating the highlight and item
 * giver and subscribing to quest messages. Entering InDialog subscribes to DialogEnded, and
 * OnDialogEnded unsubscribes once this dialog ends, then sets flags or assigns the gamble quest
 * depending on the end node. SetState recomputes the highlight and the gamble quest's nav icons on
 * every call.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_PandaBehaviour : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    enum MyStates
    {
        Uninitialized,
        Oneliners,
        HasDialog,
        InDialog
    }

    static readonly string GaveInstrumentAnimTriggerName = "SittingWaggling";
    static readonly string GotInstrumentAnimTriggerName = "PlayingPanFlute";
    static readonly string ListEntryName = "panda";

    private ActorHighlight highlight;
    private Act3_InstrumentAndPresentGiver itemGiver;
    private MyStates myState;
    private OnelinerCollection oneliners;
    public GameObject instrument;

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var result = obj.AddComponent<Act3_PandaBehaviour>();
        result.instrument = instrument;
        return result;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
    
    IEnumerator Start()
    {
        // Group 0 holds the three "fluit" keys and group 1 the three "gnfluit" keys, each ending
        // in _01 to _03. OnClick picks group 1 once the instrument has been given.
        oneliners = new OnelinerCollection(
            Enumerable.Range(1, 3).Select(i => "oneliner_Panda1_fluit_0" + i).ToArray(),
            Enumerable.Range(1, 3).Select(i => "oneliner_Panda1_gnfluit_0" + i).ToArray()
        );

        yield return StartCoroutine(InitializeBehaviour());

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        highlight = gameObject.AddComponent<ActorHighlight>();
        itemGiver = gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        itemGiver.Init(DialogNames.DA3_Panda, ListEntryName, ActorId.Panflute, ActorId.StuffedPanda);

        UpdateState();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    private void OnQuestUpdate(QuestMessageArgs args)
    {
        UpdateState();
    }
    
    private void UpdateState()
    {
        var qm = GameController.Story.QuestMan;
        // While the instruments quest is active and the instrument is owed, the state stays
        // HasDialog, even while the gamble quest is still running.
        if ((qm.IsActive(QuestId.DA3_CollectGifts) && !itemGiver.ActuallyGavePresent)
            || (qm.IsActive(QuestId.DA3_FetchInstruments) && !itemGiver.ActuallyGaveInstrument))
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
        myState = state;
        // The highlight follows what is left to do. With instruments active and the gamble not yet
        // assigned, it is on. With the gamble assigned but not completed and no present owed, it
        // is off even though the state is HasDialog. With the gamble completed and the instrument
        // still owed, it is on again.
        highlight.enabled = (GameController.Story.QuestMan.IsActive(QuestId.DA3_CollectGifts)
                             && !itemGiver.ActuallyGavePresent) ||
                            (GameController.Story.QuestMan.IsActive(QuestId.DA3_FetchInstruments)
                             && !GameController.Story.QuestMan.IsAssigned(QuestId.DA3_PandaGamble)) ||
                            (GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PandaGamble)
                             && !itemGiver.ActuallyGaveInstrument)
            ;

        // Oneliners turns the highlight off whatever the expression above gave.
        if (myState == MyStates.Oneliners)
        {
            highlight.enabled = false;
        }

        // Nav icons for the gamble quest are handled only while the instruments quest is active.
        if (myState == MyStates.HasDialog && GameController.Story.QuestMan.IsActive(QuestId.DA3_FetchInstruments))
        {
            var qm = GameController.Story.QuestMan;
            var dierieAct3State = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            // The quest-giver icon at navpoint23 stays until the gamble is assigned. It is then
            // swapped once for a target icon at navpoint26, with HasQuestNavIcon guarding against
            // repeats.
            if (!qm.IsAssigned(QuestId.DA3_PandaGamble))
            {
                if (!dierieAct3State.HasQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestGiver)) {
                    dierieAct3State.AddQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestGiver, "navpoint23");
                }
            } 
            else if (!qm.IsCompleted(QuestId.DA3_PandaGamble) &&
                     !dierieAct3State.HasQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestTarget))
            {
                dierieAct3State.RemoveQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestGiver, "navpoint23");
                dierieAct3State.AddQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestTarget, "navpoint26");
            }
        }

        if (myState == MyStates.InDialog)
        {
            // Because the subscription happens only here, dialog endings are handled only after a
            // click has opened this dialog.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Panda);
        }

        // There is no early return, so the animator trigger is set again on every call, including
        // each quest message.
        if (itemGiver.ActuallyGaveInstrument)
        {
            instrument.SetActive(false);
            GetComponent<Animator>().SetTrigger(GaveInstrumentAnimTriggerName);
        } else {
            GetComponent<Animator>().SetTrigger(GotInstrumentAnimTriggerName);
        }
    }

    private void OnClick()
    {
        if (!GetComponent<ActorInfo>().PlayerIsInRange)
        {
            return;
        }

        // After HasDialog has switched to InDialog, the Oneliners check below is false, so one
        // click never does both.
        if (myState == MyStates.HasDialog)
        {
            SetState(MyStates.InDialog);
        }

        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            // Group 1 is used once the instrument has really been given, otherwise group 0.
            var sentence = oneliners.GetSentence(itemGiver.ActuallyGaveInstrument ? 1 : 0);
            UIController.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, sentence));
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.DA3_Panda)
        {
            return;
        }
        // Endings of other dialogs leave the listener in place; this dialog's ending removes it,
        // so the next ending is handled only after another click subscribes again.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        // Node 9 marks the instrument. Node 17 marks the present and calls SetWrapGiftsQuest. Node
        // 8 assigns the gamble quest on the same save request. GiveItemsIfNeeded runs for every
        // ending and sends UpdateState back.
        if (args.node == 9)
        {
            itemGiver.GaveInstrumentState = true;
        }
        if (args.node == 17)
        {
            Act3_DonkeyBehaviour.SetWrapGiftsQuest(args.ssr);
            itemGiver.GavePresentState = true;
        }
        if (args.node == 8)
        {
            GameController.Story.QuestMan.AssignQuest(QuestId.DA3_PandaGamble, args.ssr);
        }

        itemGiver.GiveItemsIfNeeded(args.ssr);
    }
}
