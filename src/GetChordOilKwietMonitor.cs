/*
 * Drives the icons of Kwiet and Blato for the BA4_GetChordOilKwiet quest once
 * BA4_OilHandlebarsKwiet is completed. StartMonitor subscribes to quest-completed, dialog and
 * scene-loaded messages and sets the icons once; each handler runs InitQuestNavs with a
 * StateSaveRequest that is either created and executed locally or taken from the message
 * arguments. Kwiet's icon follows this quest's completion, while Blato's follows the progress of
 * two dialogs.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Gets the icon oil for kwiet and asks blato for ice cream
/// </summary>
public class GetChordOilKwietMonitor : QuestMonitor
{
    #region IS

    public GetChordOilKwietMonitor ()
    {
    }

    #endregion IS

    #region Properties

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA4_GetChordOilKwiet);
        }
    }

    #endregion Properties

    #region Public Methods

    public override void StartMonitor ()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(
            Messages.QuestCompleted, OnQuestCompleted);
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs (StateSaveRequest ssr)
    {
        // Before BA4_OilHandlebarsKwiet is completed neither actor's icon is changed.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OilHandlebarsKwiet))
        {
            return;
        }
        Lornevel.Story.Actor actorKwiet = GameController.Story.ActorMan.FindActorByObjectId(
                Lornevel.Story.ActorId.Kwiet);
        Lornevel.Story.Actor actorBlato = GameController.Story.ActorMan.FindActorByObjectId(
                Lornevel.Story.ActorId.Blato);
        // Completed: both actors are set Inactive and their states added to the request; otherwise
        // Kwiet is the quest target.
        if (IsCompleted)
        {
            actorKwiet.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(actorKwiet.State, false);
            actorBlato.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(actorBlato.State, false);
        }
        else
        {
            actorKwiet.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        // Runs after either branch and decides Blato's icon: QuestTarget only when
        // BA4_KwietUseIconOlie has finished and BA4_BlatoStembandOlie has not, e.g. after the
        // first dialog but before the second; Inactive before the first or once the second is
        // done.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietUseIconOlie) &&
            !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_BlatoStembandOlie))
        {
            actorBlato.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else
        {
            actorBlato.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    /// <summary>
    /// Removes the three listeners added in StartMonitor.
    /// </summary>
    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
            Messages.QuestCompleted, OnQuestCompleted);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    #endregion Public Methods

    /// <summary>
    /// Each scene load recomputes both icons with its own request.
    /// </summary>
    private void OnSceneLoaded (string scene)
    {
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void OnDialogFinished (Lornevel.Story.DialogMessageArgs args)
    {
        // Either of the two dialogs Blato's icon depends on triggers a refresh.
        if (args.dialog == DialogNames.BA4_KwietUseIconOlie
            || args.dialog == DialogNames.BA4_BlatoStembandOlie)
            InitQuestNavs(args.ssr);
    }

    private void OnQuestCompleted (Lornevel.Story.QuestMessageArgs args)
    {
        // Only completion of BA4_OilHandlebarsKwiet, the quest InitQuestNavs checks before doing
        // anything, triggers a refresh here.
        if (args.quest.Id == (int)QuestId.BA4_OilHandlebarsKwiet)
        {
            InitQuestNavs(args.ssr);
        }
    }
}
