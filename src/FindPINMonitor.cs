/*
 * Drives the quest nav icons for DA5_FindPIN on five actors (QDog, QCrocodileLeader, QSheepMale,
 * QSheepFemale, QPigeon) plus Speurneus. Listeners registered in Awake and removed in OnDestroy
 * react to dialog endings, quest assignment and quest completion. StartMonitor assigns the quest
 * if its unlocking dialog has already finished, then rebuilds every icon from saved dialog state.
 * OnDialogEnded only changes the actor whose meeting dialog just ended, then re-evaluates the
 * pigeon, which becomes a target only after the other three meetings are done.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the DA5_FindPIN quest progress by listening for messages and updating state and conditions, 
/// and provides methods to initialize and manage quest navigation and assignment.
/// </summary>
public class FindPINMonitor : QuestMonitor
{
    public FindPINMonitor()
    {
    }

    /// <summary>
    /// Completion is read live from the quest manager, so there is no local flag to keep in sync.
    /// </summary>
    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN); }
    }

    private void Awake()
    {
        // Listening starts in Awake, not StartMonitor, so messages are handled as soon as the
        // component exists; each registration is paired with a removal in OnDestroy.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    public override void StartMonitor()
    {
        QuestManager qman = GameController.Story.QuestMan;

        // Assigns the quest on load when its unlocking dialog is already finished. No message
        // supplies a save request here, so one is created and executed locally.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_UseIconBlauweVerf))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            qman.AssignQuest(QuestId.DA5_FindPIN, ssr);
            ssr.Execute();
        }   
       
        // Called after the assignment step so icons are built from the updated quest state;
        // InitQuestNavs returns early unless the quest is active and not completed.
        InitQuestNavs();
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Each branch switches off the icon of the actor met in that dialog. The three
        // prerequisite meetings then re-check the pigeon. Assignment uses the dialog's own save
        // request, so it is saved along with that dialog.
        ActorManager amgn = GameController.Story.ActorMan;
        //setting the quest nav stuff
        if (args.dialog == DialogNames.DA5_UseIconBlauweVerf)
            GameController.Story.QuestMan.AssignQuest(QuestId.DA5_FindPIN, args.ssr);

        if (args.dialog == DialogNames.DA5_OntmoetingFlapoorzwondje)
        {
            Actor flapoorzwondje = amgn.GetActorByStateId(InstanceIds.QDog);
            flapoorzwondje.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            InitQPigeonQuestNav();
            
        }

        if (args.dialog == DialogNames.DA5_OntmoetingKoekoedil)
        {
            Actor koekoedil = amgn.GetActorByStateId(InstanceIds.QCrocodileLeader);
            koekoedil.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            // Example: if this meeting ends while the dog meeting is done but the sheep meeting is
            // not, the pigeon stays Inactive.
            InitQPigeonQuestNav();
            
        }

        if (args.dialog == DialogNames.DA5_OntmoetingMrEnMevrNijlschaap)
        {
            // Both sheep share one meeting dialog, so both icons are cleared together.
            Actor nijlschaapmr = amgn.GetActorByStateId(InstanceIds.QSheepMale);
            nijlschaapmr.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            Actor nijlschaapmrs = amgn.GetActorByStateId(InstanceIds.QSheepFemale);
            nijlschaapmrs.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            InitQPigeonQuestNav();
            
        }

        if (args.dialog == DialogNames.DA5_OntmoetingSnorduif)
        {
            Actor qPigeon = amgn.GetActorByStateId(InstanceIds.QPigeon);
            // The pigeon's own meeting does not call InitQPigeonQuestNav; its icon is simply
            // switched off.
            qPigeon.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;

           
        }

    }

    /// <summary> Show nav icons on first load </summary>
    private void InitQuestNavs()
    {
        ActorManager amgn = GameController.Story.ActorMan;
        DialogManager dman = GameController.Story.DialogMan;
        QuestManager qman = GameController.Story.QuestMan;

        // Icons are set only while the quest is active and not completed; otherwise every actor
        // keeps the status it already had.
        if (!qman.IsActive(QuestId.DA5_FindPIN))
            return;

        if (qman.IsCompleted(QuestId.DA5_FindPIN))
            return;

        //nav flapoorzwondje
        Actor flapoorzwondje = amgn.GetActorByStateId(InstanceIds.QDog);
        // Each actor shows QuestTarget until its meeting dialog has finished and Inactive
        // afterwards. A reload therefore restores the same icons the dialog handlers would have
        // set.
        flapoorzwondje.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje) ?
                QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestTarget;

        //nav Koekoedil chief
        Actor koekoedil = amgn.GetActorByStateId(InstanceIds.QCrocodileLeader);
        koekoedil.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_OntmoetingKoekoedil) ?
                QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestTarget;

        //nav Mr/Mrs Sheep
        Actor nijlschaapmr = amgn.GetActorByStateId(InstanceIds.QSheepMale);
        nijlschaapmr.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap) ?
                QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestTarget;

        Actor nijlschaapmrs = amgn.GetActorByStateId(InstanceIds.QSheepFemale);
        nijlschaapmrs.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap) ?
                QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestTarget;

        //nav snorduif
        InitQPigeonQuestNav();

        InitSp0rn0sQuestNav(); // for speurneus
    }

    private void InitSp0rn0sQuestNav()
    {
        //Specific Speurneus stuff
        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins) && !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN))
        {
            // Speurneus is looked up by object id, not state id. In this file it is set to
            // QuestTarget only here, after DA5_DriveAwayPenguins is done and while DA5_FindPIN is
            // open, and OnQuestCompleted clears it.
            Actor Sp0rn0s = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
            Sp0rn0s.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
    }

    private void InitQPigeonQuestNav()
    {
        ActorManager amgn = GameController.Story.ActorMan;
        DialogManager dman = GameController.Story.DialogMan;

        Actor qPigeon = amgn.GetActorByStateId(InstanceIds.QPigeon);
        // The pigeon is a target only when all three meeting dialogs are finished and its own is
        // not. Example: dog and crocodile done, sheep not, gives Inactive; all three done, pigeon
        // not, gives QuestTarget; pigeon done gives Inactive.
        qPigeon.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje)
            && dman.IsDialogFinished(DialogNames.DA5_OntmoetingKoekoedil)
            && dman.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap) && !dman.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif) ?
            QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.Inactive;
    }

    /// <summary>
    /// Handle new quest Assigned
    /// </summary>
    /// <param name="args"></param>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // The message carries the quest's numeric Id, so the enum is cast to int for the
        // comparison.
        if (args.quest.Id == (int)QuestId.DA5_FindPIN)
            InitQuestNavs();

    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA5_FindPIN)
        {
            //removing specific Speurneus sections
            Actor Sp0rn0s = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
            // On completion only Speurneus is cleared here; the other actors keep whatever status
            // they had.
            Sp0rn0s.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            
        }
    }

}
