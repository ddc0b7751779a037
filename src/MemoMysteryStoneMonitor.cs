/*
 * Handles DA4_MemoMysteryStone through two messages registered in Awake and removed in OnDestroy.
 * Every dialog ending checks whether the DA4_MouseShoes timelock should start. Loading the act-4
 * cutscene completes the quest's condition and may finish act 4. Loading the act-4 scene removes a
 * leftover quest-target nav icon once the quest is done.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the DA4_MemoMysteryStone quest progress by listening for messages and updating state when the scene loads and on dialog end.
/// </summary>
public class MemoMysteryStoneMonitor : QuestMonitor
{
    public MemoMysteryStoneMonitor()
    {
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone); }
    }

    private void Awake()
    {
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Runs for any dialog, not only DA4_MemoOlifant, so the stored state of that dialog is
        // re-read on every ending.
        CheckTimelock();
    }

    private void CheckTimelock() 
    {
        DialogState memoOlifantState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_MemoOlifant); 

        // Activates once at least one mouse shoe has been given and the timelock has not yet
        // passed. Example: amountOfMouseShoesGiven 0 does nothing; 1 or more activates it unless
        // already passed.
        if(((StoryState)memoOlifantState).GetNumber("amountOfMouseShoesGiven") >= 1 && !TimelockManager.Instance.IsTimelockPassed(TimeLockId.DA4_MouseShoes))
        {
            TimelockManager.Instance.ActivateTimelock(TimeLockId.DA4_MouseShoes);
        }
    }

    private void OnSceneLoaded(string scene)
    {
        if (scene == GlobalNames.DierieAct4CutsceneName)
        {
            StateSaveRequest ssr = new StateSaveRequest();

            // The condition is completed only while the quest is still open.
            if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone))
                GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_MemoMysteryStone, "movedstone", ssr);

            // Act 4 is marked finished only if the story is not past act 4 and the quest now
            // counts as completed; both changes share the request executed below.
            if (GameController.Story.CurrentAct <= 4
                && GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone))
            {
                GameController.Story.SetActFinished(4, ssr);
            }

            ssr.Execute();
        }
        else if (scene == GlobalNames.DierieAct4SceneName)
        {
            SceneState scState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct4SceneName);

            if (GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone)
                && scState.HasQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget))
            {
                // The icon at navpoint47 is removed only when the quest is done and the icon is
                // still present.
                scState.RemoveQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget, "navpoint47");
            }
        }
    }
}
