/*
 * Keeps the quest-navigation icons of Napea and the BookInTheHorn actor in step with the
 * BA2_FindSilverParticles quest, and enables that book once Napea's mission dialog has finished.
 * StartMonitor subscribes to dialog, scene, cutscene and book-read messages, then runs CheckBook
 * and InitQuestNavs once; the handlers repeat the same work later. Changed actor states are
 * gathered in a StateSaveRequest and written when Execute is called, either by the handler that
 * created it or, for dialog messages, through the request carried in the message arguments.
 * Reading the book assigns the quest.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Saves Napea from an evil spell in Ba2.
/// </summary>
public class FindSilverParticlesMonitor : QuestMonitor
{
    /// <summary>
    /// Quest read by IsCompleted and assigned in OnBookRead.
    /// </summary>
    private static readonly QuestId AssociatedQuest = QuestId.BA2_FindSilverParticles;

    #region IS

    public FindSilverParticlesMonitor ()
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
        Lornevel.Messenger.AddListener<string>(Messages.SceneLoaded,
             OnSceneLoaded);
        Lornevel.Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
        Lornevel.Messenger.AddListener<BookshelfBook>(Messages.BookRead, OnBookRead);

        // One request collects the changes of both calls so they are saved together by the single
        // Execute below.
        StateSaveRequest ssr = new StateSaveRequest();
        CheckBook(ssr);
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    #endregion Public Methods

    #region Private Methods

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // Acts 0 and 1 leave every icon untouched; from act 2 on the icons are recomputed.
        if (GameController.Story.CurrentAct <= 1)
            return;

        Lornevel.Story.ActorManager actorMan = GameController.Story.ActorMan;

        Lornevel.Story.Actor napea = actorMan.FindActorByObjectId(
            Lornevel.Story.ActorId.Napea);

        string instanceIdBook = Lornevel.Story.InstanceIds.BookInTheHorn;
        Lornevel.Story.Actor bookInTheHorn = actorMan.GetActorByStateId(instanceIdBook);
        // Once the quest is completed only Napea is set Inactive and added to the request; the
        // book's icon is left as it was.
        if (IsCompleted)
        {
            napea.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(napea.State, false);
        }
        else
        {
            // The book is the quest target only after Napea's mission dialog has finished and
            // while its "bookread" flag is still false; before the dialog or after reading it is
            // Inactive.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_NapeaGeeftMissieZilversnippers)
                && bookInTheHorn.State.GetBool ("bookread") == false)
            {
                bookInTheHorn.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                bookInTheHorn.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }
            // Napea stays QuestGiver until the book's "bookread" flag is set, then turns Inactive.
            Lornevel.Story.Actor actorBook = GameController.Story.ActorMan.GetActorByStateId(instanceIdBook);
            napea.State.CurrentQuestStatus = actorBook.State.GetBool("bookread")
                ? QuestNavInfo.QuestIconType.Inactive
                : QuestNavInfo.QuestIconType.QuestGiver;
        }
    }

    /// <summary>
    /// Unity calls this when the object is destroyed; it removes the four listeners added in
    /// StartMonitor so the messenger stops calling into this monitor.
    /// </summary>
    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Lornevel.Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
        Lornevel.Messenger.RemoveListener<BookshelfBook>(Messages.BookRead, OnBookRead);
    }

    private void OnBookRead (BookshelfBook book)
    {
        // Books other than BookInTheHorn are ignored.
        if (book.BookActor.Id != InstanceIds.BookInTheHorn)
            return;
        StateSaveRequest ssr = new StateSaveRequest();
        // Assigning the quest and clearing the book's icon share one request, saved by the Execute
        // at the end.
        GameController.Story.QuestMan.AssignQuest(AssociatedQuest, ssr, null);
        book.BookActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        ssr.Add(book.BookActor.State, false);
        ssr.Execute();
    }

    private void OnCutsceneFinished(string cutscene)
    {
        // Only the end of cutscene_boomenie_act1 triggers a refresh of the icons.
        if (cutscene == "cutscene_boomenie_act1")
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }

    private void OnDialogFinished (Lornevel.Story.DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA2_NapeaGeeftMissieZilversnippers)
        {
            // Uses the request from the dialog arguments, so these changes are saved by the sender
            // of the message rather than here.
            CheckBook(args.ssr);
            InitQuestNavs(args.ssr);
        }
    }

    private void OnSceneLoaded (string scene)
    {
        // Icons are recomputed first, then the book is enabled if needed, both saved by one
        // Execute.
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        CheckBook(ssr);
        ssr.Execute();
    }

    private void CheckBook(StateSaveRequest ssr)
    {
        // The book is enabled only after Napea's mission dialog has finished.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_NapeaGeeftMissieZilversnippers))
            return;

        Lornevel.Story.ActorManager actorMan = GameController.Story.ActorMan;

        string instanceIdBook = Lornevel.Story.InstanceIds.BookInTheHorn;
        Lornevel.Story.Actor bookInTheHorn = actorMan.GetActorByStateId(instanceIdBook);
        // Returns without changes when no actor has the book's state id.
        if (bookInTheHorn == null)
            return;

        // An already enabled book is not added again, so repeated calls leave the request
        // unchanged.
        if (bookInTheHorn.State.GetBool("enabled"))
            return;

        bookInTheHorn.State.SetBool("enabled", true);
        ssr.Add(bookInTheHorn.State, false);
    }
    #endregion Private Methods
}
