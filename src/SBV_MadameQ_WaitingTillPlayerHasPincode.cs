/*
 * Madame Q waiting for the player's PIN code. When quest 184 completes, a coroutine waits for a
 * GUI to appear and then close. It then starts VA3_MQPINCodeDone and forces a loader check.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBV_MadameQ_WaitingTillPlayerHasPincode : DefaultStoryBehaviour
{

    void Awake()
    {
        // The listener is added in Awake and removed in OnDestroy, alongside the base class's own
        // cleanup.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Every other quest id is ignored.
        if (args.quest.Id == 184) StartCoroutine(DoCongratulatePlayer());
    }

    IEnumerator DoCongratulatePlayer()
    {
        // The two loops check once per frame: first until a GUI is showing, then until it has
        // closed again.
        UIController ui = UIController.Instance;
        while (!ui.GUIIsShowing) yield return null;
        while (ui.GUIIsShowing) yield return null;
        GameController.Story.StartDialog(DialogNames.VA3_MQPINCodeDone);
        Actor.ForceLoaderCheck();
    }
}
