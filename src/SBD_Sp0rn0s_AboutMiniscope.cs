/*
 * Runs Sp0rn0s beside the throw minigame. Normally he speaks the listed oneliners. When a
 * ThrowGameEnded message arrives, he records the result in the DA4_Sneeuwballen_opgeleverd dialog
 * state and switches to a highlighted feedback mode. A click in range in that mode starts the
 * dialog. Its end clears the pending feedback, assigns the FetchMiniscope quest when it ended at
 * node 28, and returns him to oneliners. Every state change goes through UpdateState, which
 * derives the state from givesFeedback alone.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_Sp0rn0s_AboutMiniscope : StoryBehaviour
{
    static readonly float onelinerSize = 2.5f;

    static readonly string[] oneliners = new string[]
    {
        "oneliner_Sp0rn0s_Bonjour",
        "oneliner_Sp0rn0s_Aloha",
        "oneliner_Sp0rn0s_WhatsUp",
        "oneliner_Sp0rn0s_Yowww",
        "oneliner_Sp0rn0s_WillYouBeHereTomorrow",
        "oneliner_Sp0rn0s_WeMakeAnAwesomeTeam",
        "oneliner_Sp0rn0s_NoTimeToGetBoredHere",
    };

    protected override bool PreLoadOneliners { get { return true; } }

    /// <summary>
    /// Fetched once in DoInit and written by OnThrowGameEnded.
    /// </summary>
    DialogState speurneusDialogState;

    private enum MyStates
    {
        Uninitialized,
        InDiag,
        Oneliners,
        Minigame
    }

    /// <summary>
    /// Starts as Uninitialized, so the first UpdateState in DoInit always passes the
    /// unchanged-state check in SetState.
    /// </summary>
    private MyStates myState;
    private bool givesFeedback;

    protected override void DoInit()
    {
        actorOneliners.oneliners = oneliners;
        actorOneliners.sizeMultiplier = onelinerSize;

        givesFeedback = false;

        speurneusDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Sneeuwballen_opgeleverd);
        animator = GetComponent<Animator>();

        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        animator.SetTrigger("IdleRepetitia");

        UpdateState();
    }

    private void UpdateState()
    {
        SetState(givesFeedback ? MyStates.InDiag : MyStates.Oneliners);
    }

    private void SetState(MyStates state)
    {
        // Repeated calls with the same state, such as those from quest messages, change nothing.
        if (state == myState)
        {
            return;
        }

        myState = state;
        // Oneliners run only in the Oneliners state and the highlight shows only in InDiag, so the
        // two never overlap.
        actorOneliners.enabled = myState == MyStates.Oneliners;
        
        Actor.Highlighted = myState == MyStates.InDiag;

        switch (state)
        {
            case MyStates.InDiag:
                break;

            case MyStates.Oneliners:
                break;

            case MyStates.Minigame:
                break;
        }
    }

    protected override void OnClick()
    {
        // Clicks out of range are ignored, and in the Oneliners state a click does nothing here.
        if (myState == MyStates.Minigame || !PlayerIsInRange)
        {
            return;

        }

        if (myState == MyStates.InDiag)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Sneeuwballen_opgeleverd);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Sneeuwballen_opgeleverd)
        {
            if (args.node == 28)
            {
                GameController.Story.QuestMan.AssignQuest(QuestId.DA4_FetchMiniscope, args.ssr);
            }
            givesFeedback = false;
        }

        // Runs for every DialogEnded, including other characters' dialogs, so the state is
        // derived from givesFeedback and stays InDiag while feedback is still pending.
        UpdateState();
    }

    private void OnThrowGameEnded(bool won)
    {
        givesFeedback = true;
        // For example, a lost game stores won as false and saves the dialog state before the mode
        // switches to InDiag.
        speurneusDialogState.SetBool("won", won);
        Lornevel.Story.StateSaveRequest.SaveState(speurneusDialogState);
        UpdateState();
    }

    void OnEnable()
    {
        // Listeners live only while the component is enabled; OnDisable removes each one added
        // here.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.AddListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.RemoveListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }
}
