/*
 * Sets Kosmon's quest-navigation icon for the BA4_FindSpeurneusBack quest, but only once
 * BA3_HelpNightmareHorses is completed. StartMonitor subscribes to cutscene, dialog and
 * quest-completed messages and sets the icon once; each handler calls InitQuestNavs again, either
 * with a StateSaveRequest it creates and executes itself or with the request carried in the
 * message arguments.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Saves Speurneus from nightmare horsese
/// </summary>
public class FindSpeurneusBackMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA4_FindSpeurneusBack;

    #region IS

    public FindSpeurneusBackMonitor ()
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
        Lornevel.Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(
                   Messages.QuestCompleted, OnQuestCompleted);

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    #endregion Public Methods

    #region Private Methods

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // Until BA3_HelpNightmareHorses is completed Kosmon's icon is left untouched.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpNightmareHorses))
        {
            return;
        }
        Lornevel.Story.Actor actorKosmon = GameController.Story.ActorMan
            .FindActorByObjectId(Lornevel.Story.ActorId.Kosmon);
        // Completed quest: Kosmon goes Inactive and his state is added to the request for saving.
        if (IsCompleted)
        {
            actorKosmon.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(actorKosmon.State, false);
        }
        else
        {
            // Open quest: Kosmon is QuestGiver until the BA4_KosmonGeeftMissie dialog has finished
            // and QuestTarget after it.
            actorKosmon.State.CurrentQuestStatus =
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KosmonGeeftMissie)
                ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
        }
    }

    /// <summary>
    /// Removes the three listeners added in StartMonitor.
    /// </summary>
    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
                   Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted (Lornevel.Story.QuestMessageArgs args)
    {
        // Quest ids in the arguments are compared as ints, so the enum is cast; only this
        // monitor's own quest triggers a refresh.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void OnDialogFinished (Lornevel.Story.DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA4_KosmonGeeftMissie)
            InitQuestNavs(args.ssr);
    }

    private void OnCutsceneEnded (string cutsceneName)
    {
        // Only the end of cutscene_boomenie_act3 triggers a refresh, saved through a new request.
        if (cutsceneName == "cutscene_boomenie_act3")
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }

    #endregion Private Methods
}
