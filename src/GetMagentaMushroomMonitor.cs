/*
 * Handles BA1_GetMagentaMushroom by completing its GotMagentaMushroom condition once the
 * BA1_TomteGeeftMissie dialog has finished, and shows a quest-giver icon on the Butterflies actor
 * while the quest is available but not yet assigned. StartMonitor sets that icon first, then
 * completes the condition at once and destroys its own game object if the dialog is already over
 * or the quest is done. Otherwise OnDialogFinished completes the condition later through the
 * request in the dialog arguments.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Gets a magenta mushroom for speurneus, part 1
/// </summary>
public class GetMagentaMushroomMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA1_GetMagentaMushroom;

    #region IS

    public GetMagentaMushroomMonitor ()
    {
    }

    #endregion IS

    #region Properties

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }
    #endregion Properties

    #region Public Methods

    public override void StartMonitor ()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);

        SetQuestNav();

        QuestManager questMgr = GameController.Story.QuestMan;

        // The condition is also completed when the quest already is; afterwards the game object is
        // destroyed, which leads Unity to call OnDestroy and drop the dialog listener.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_TomteGeeftMissie) || IsCompleted)
        {
            Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
            questMgr.CompleteCondition(AssociatedQuest,
                    QuestConditions.BA1_GetMagentaMushroom.GotMagentaMushroom, ssr);
            ssr.Execute();
            Destroy(gameObject);
        }
    }

    #endregion Public Methods

    #region Private Methods

    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(
            Messages.DialogEnded, OnDialogFinished);
    }

    private void SetQuestNav()
    {
        QuestManager questMgr = GameController.Story.QuestMan;
        // Butterflies become QuestGiver only when BA1_GetThroatPills and BA1_MakeCandyPie are both
        // completed and this quest is not yet assigned; only then is the quest-completed listener
        // added.
        if (questMgr.IsCompleted(QuestId.BA1_GetThroatPills) &&
            questMgr.IsCompleted(QuestId.BA1_MakeCandyPie) &&
            !questMgr.IsAssigned(AssociatedQuest))
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Butterflies).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
            Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(
                Messages.QuestCompleted, OnQuestComplete);
        }
    }

    private void OnQuestComplete (Lornevel.Story.QuestMessageArgs args)
    {
        // On this quest's completion the Butterflies icon is cleared and the listener removes
        // itself, so it acts at most once.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Butterflies).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
                Messages.QuestCompleted, OnQuestComplete);
        }
    }

    private void OnDialogFinished (Lornevel.Story.DialogMessageArgs args)
    {
        // Other dialogs are ignored, and nothing happens when the quest is already complete.
        if (args.dialog != DialogNames.BA1_TomteGeeftMissie || IsCompleted)
            return;

        GameController.Story.QuestMan.CompleteCondition(AssociatedQuest,
            QuestConditions.BA1_GetMagentaMushroom.GotMagentaMushroom, args.ssr);
    }

    #endregion Private Methods
}
