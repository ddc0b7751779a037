/*
 * Drives the crocodile in act 3: after the story state has loaded it adds a highlight and an item
 * giver, and it switches between plain oneliners and a clickable dialog depending on which gift
 * and instrument quests are active and what the item giver has already handed over. Quest messages
 * call UpdateState to choose the state. A click from a nearby player opens the DA3_Krokodil
 * dialog. When that dialog ends, its final node records whether the instrument or the present
 * changed hands, and the item giver acts on it. Each state change also sets an animator trigger
 * that depends on whether the instrument has been given.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_CrocodileBehaviour : MonoBehaviour, IPointerClickHandler
{
    static readonly float InteractionDistance = 8.0f;
    static readonly string GaveInstrumentAnimTriggerName = "IdleInWater1";
    static readonly string GotInstrumentAnimTriggerName = "PlayBagPipes";
    static readonly string ListEntryName = "crocodile";
    bool PlayerIsInRange
    {
        get
        {
            // The distance is in world units and the limit is inclusive, so a player exactly 8.0
            // away can still start the dialog.
            return Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) <= InteractionDistance;
        }
    }
    public GameObject instrument;
    private ActorHighlight highlight;
    private OnelinerOnClick onelinerOnClick;
    private Act3_InstrumentAndPresentGiver itemGiver;

    enum MyStates
    {
        Uninitialized,
        Oneliners,
        HasDialog,
        InDialog,
    }
    MyStates myState = MyStates.Uninitialized;

    IEnumerator Start()
    {
        // Setup waits for the story state because UpdateState reads quest progress and item giver
        // flags that depend on it.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        highlight = gameObject.AddComponent<ActorHighlight>();
        onelinerOnClick = gameObject.GetComponent<OnelinerOnClick>();
        itemGiver = gameObject.AddComponent<Act3_InstrumentAndPresentGiver>();
        itemGiver.Init(DialogNames.DA3_Krokodil, ListEntryName, ActorId.Bagpipe, ActorId.StuffedCrocodile);
        // The state is set before the listeners are added, so the first quest message finds
        // highlight and itemGiver already in place.
        UpdateState();

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

    void UpdateState()
    {
        var questMan = GameController.Story.QuestMan;
        if ((questMan.IsActive(QuestId.DA3_CollectGifts) && !itemGiver.ActuallyGavePresent)
            || (questMan.IsActive(QuestId.DA3_FetchInstruments) && !itemGiver.ActuallyGaveInstrument))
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
        // Returning early means a repeated state sets no animator trigger and does not restart the
        // dialog.
        if (state == myState)
            return;

        myState = state;

        // turn on/off components
        highlight.enabled = myState == MyStates.HasDialog;
        onelinerOnClick.enabled = myState == MyStates.Oneliners;

        // Only InDialog starts the dialog. The state leaves InDialog only when a later quest
        // message calls UpdateState.
        if (myState == MyStates.InDialog)
        {
            var dialogPortraitContainer = GetComponent<DialogPortraitContainer>();
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Krokodil, dialogPortraitContainer.AsDictionary);
        }

        // Once the instrument has been handed over, the held instrument object is hidden and the
        // idle trigger is used. Until then every state change sets the bagpipe trigger.
        if (itemGiver.ActuallyGaveInstrument)
        {
            instrument.SetActive(false);
            GetComponent<Animator>().SetTrigger(GaveInstrumentAnimTriggerName);
        }
        else
        {
            GetComponent<Animator>().SetTrigger(GotInstrumentAnimTriggerName);
        }
    }

    void OnClick()
    {
        if (PlayerIsInRange && myState == MyStates.HasDialog)
        {
            SetState(MyStates.InDialog);
        }
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA3_Krokodil)
        {
            // Nodes 7 and 9 end the instrument exchange, and nodes 12 and 14 end the present
            // exchange. Any other node only reaches GiveItemsIfNeeded.
            if (args.node == 7 || args.node == 9)
            {
                itemGiver.GaveInstrumentState = true;
            }

            if (args.node == 12 || args.node == 14)
            {
                // The donkey's wrap-gifts quest is written through the same save request as the
                // item giver's changes.
                Act3_DonkeyBehaviour.SetWrapGiftsQuest(args.ssr);
                itemGiver.GavePresentState = true;
            }

            itemGiver.GiveItemsIfNeeded(args.ssr);
        }
    }
}
