/*
 * Drives a clickable actor that either shows a one-line speech balloon or opens its dialog,
 * depending on quest progress and on which items it has already handed over. Start waits for the
 * story state, attaches a highlight and an item giver, then subscribes to dialog and quest
 * messages, and each quest message reruns UpdateState. A click moves HasDialog to InDialog. The
 * end of that dialog sets the giver's stored flags and calls GiveItemsIfNeeded, which sends
 * UpdateState back to this object so the state leaves InDialog.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_HippoBehaviour : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    enum MyStates
    {
        Uninitialized,
        Oneliners,
        HasDialog,
        InDialog
    }

    static readonly string GaveInstrumentAnimTriggerName = "Idle1";
    static readonly string GotInstrumentAnimTriggerName = "PlayingTuba";
    static readonly string ListEntryName = "hippo";
        
    private ActorHighlight highlight;
    private Act3_InstrumentAndPresentGiver itemGiver;
    private MyStates myState;
    private OnelinerCollection oneliners;
    public GameObject instrument;

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var result = obj.AddComponent<Act3_HippoBehaviour>();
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
        // The wait is needed because the giver's Init reads dialog state and UpdateState reads
        // quests, and both are only available once the story state has loaded.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        highlight = gameObject.AddComponent<ActorHighlight>();
        itemGiver = gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        // The tuba is this actor's instrument, the stuffed hippo its present, and "hippo" the
        // entry ensured on the gift checklist.
        itemGiver.Init(DialogNames.DA3_Nijlpaard, ListEntryName, ActorId.Tuba, ActorId.StuffedHippo);

        oneliners = new OnelinerCollection(
            new[] { new[] { "oneliner_HippoA2_0" } }
        );

        UpdateState();
        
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

    private void OnQuestUpdate(QuestMessageArgs args)
    {
        UpdateState();
    }

    private void UpdateState()
    {
        var qm = GameController.Story.QuestMan;
        // The dialog is offered while either quest is active and its item is still owed. For
        // example, with the gifts quest active but the present already handed over, only an active
        // instrument quest with the instrument still owed keeps HasDialog.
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
        // Asking for the current state again does nothing, so the highlight, the dialog start and
        // the animator trigger below only run on a real change.
        if (state == myState)
        {
            return;
        }

        myState = state;
        highlight.enabled = myState == MyStates.HasDialog;
        if (myState == MyStates.InDialog)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Nijlpaard);
        }
        
        // The animator trigger depends on whether the instrument really reached the backpack, not
        // on the new state.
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
        // click never both opens the dialog and shows a balloon.
        if (myState == MyStates.HasDialog)
        {
            SetState(MyStates.InDialog);
        }

        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            UIController.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, oneliners.NextSentence));
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.DA3_Nijlpaard)
        {
            return;
        }

        // Ending on node 5 marks the instrument as handed over. Ending on 7 or 9 marks the present
        // and calls SetWrapGiftsQuest with the same save request.
        if (args.node == 5)
        {
            itemGiver.GaveInstrumentState = true;
        }
        if (args.node == 7 || args.node == 9)
        {
            Act3_DonkeyBehaviour.SetWrapGiftsQuest(args.ssr);
            itemGiver.GavePresentState = true;
        }

        // This runs for every ending of this dialog, even one that set no flag, because it also
        // sends the UpdateState that moves the actor out of InDialog.
        itemGiver.GiveItemsIfNeeded(args.ssr);
    }
}
