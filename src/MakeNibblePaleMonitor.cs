/*
 * Sets quest-nav icons for BA4_MakeNibblePale on the Schrijfwijze and Castor actors once
 * BA3_FindOutSecretLornevelTree is completed. StartMonitor runs the setup with its own request and
 * executes it. Later refreshes run when the prerequisite or this quest completes, or when one of
 * three related dialogs ends, and they reuse the request carried by the message.
 */
using Lornevel.Story;
using Lornevel;

public class MakeNibblePaleMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA4_MakeNibblePale;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    void InitQuestNavs(StateSaveRequest ssr)
    {
        // Before the prerequisite quest is completed, no icon is changed.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree))
        {
            return;
        }

        ActorManager actMan = GameController.Story.ActorMan;
        Actor castorbeverActor = actMan.FindActorByObjectId(ActorId.Schrijfwijze);
        Actor castorActor = actMan.FindActorByObjectId(ActorId.Castor);
        Actor tarcisActor = actMan.GetActorByStateId(InstanceIds.Tarcis);

        if (IsCompleted)
        {
            // On completion, the Tarcis actor redoes its loader check and both icons go Inactive.
            tarcisActor.ForceLoaderCheck();
            castorbeverActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(castorbeverActor.State);
            castorActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(castorActor.State);
        }
        else
        {
            // Schrijfwijze shows ChecklistAvailable until the mission dialog has finished, then
            // QuestTarget.
            castorbeverActor.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeGeeftMissieBevers) ? 
                QuestNavInfo.QuestIconType.QuestTarget : 
                QuestNavInfo.QuestIconType.ChecklistAvailable;

            // Castor is a target only after the Knaagpaal dialog and before the use-icon dialog.
            // With both finished, it gets Inactive.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal) &&
                !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaalEnWater))
            {
                castorActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                castorActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA4_SchrijfwijzeGeeftMissieBevers ||
            args.dialog == DialogNames.BA4_SchrijfwijzeKnaagpaal ||
            args.dialog == DialogNames.BA4_TEnCUseIconKnaagpaalEnWater)
        {
            InitQuestNavs(args.ssr);
        }
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completing the prerequisite is what first allows the icons to be set, so it also
        // triggers a refresh.
        if (args.quest.Id == (int)QuestId.BA3_FindOutSecretLornevelTree || args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }
}
