/*
 * Tracks collected spybond papers for the secret-paper quest and sets Speurneus's marker.
 * StartMonitor subscribes to backpack, quest-completion, dialog and scene-load messages, then
 * completes paper conditions and sets the marker on one save request. CheckPapers completes a
 * condition for each backpack paper whose lower-cased prefab name is not yet a completed
 * condition. InitQuestNavs waits for the sick-dragon quest. It then keeps Speurneus inactive
 * through act 2 or after completion, and otherwise switches him from giver to turn-in once his
 * mission dialog has finished.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class FindSecretPaperSpybondMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA3_FindSecretPaperSpybond;

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        StateSaveRequest ssr = new StateSaveRequest();

        CheckPapers(ssr);
        InitQuestNavs(ssr);

        ssr.Execute();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    private void OnSceneLoaded(string sceneName)
    {
        // Every scene load recomputes the marker once the sick-dragon quest is done; the scene
        // name itself is not checked.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA3_NurseSickDragon))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_SpeurneusGeeftMissiePapieren)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_NurseSickDragon))
        {
            return;
        }

        Actor speurneus = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Speurneus);

        // For example, in act 2 with the quest still open Speurneus stays inactive; from act 3
        // onward his mission dialog decides between giver and turn-in.
        if (IsCompleted || GameController.Story.CurrentAct <= 2)
        {
            speurneus.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(speurneus.State);
        }
        else
        {
            speurneus.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(
                DialogNames.BA3_SpeurneusGeeftMissiePapieren)
                ? QuestNavInfo.QuestIconType.QuestTurnIn
                : QuestNavInfo.QuestIconType.QuestGiver;
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
            // The button action is pressed after the marker update, on every completion of this
            // quest.
            Actions.PressedButtonAction("SecretPaper");
        }

        // A second quest is handled here: completing the discuss-papers quest forces a loader
        // check on Speurneus before his marker is recomputed.
        if (args.quest.Id == (int) QuestId.BA3_DiscussPapers)
        {
            Actor speurneus = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Speurneus);
            speurneus.ForceLoaderCheck();
            InitQuestNavs(args.ssr);
        }
    }

    /// <summary>
    /// Backpack changes only rerun the paper check; the markers are not recomputed here.
    /// </summary>
    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        CheckPapers(ssr);
        ssr.Execute();
    }

    private void CheckPapers(StateSaveRequest ssr)
    {
        // After the quest is completed, no further conditions are written.
        if (IsCompleted)
        {
            return;
        }

        Quest associatedQuest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);

        string[] toComplete =
            GameController.Story.BackPack.GetActorsWithObjectId(ActorId.SpybondPaper)
                .Select(delegate(Actor a) { return a.State.Prefab.ToLower(); })
                .Where(c => !associatedQuest.HasCompletedCondition(c)).ToArray();

        // The array may be empty, and it is passed on unchanged.
        associatedQuest.CompleteConditions(toComplete, ssr);
    }
}
