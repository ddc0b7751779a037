/*
 * Hands out the dragon-nursing quest. Madame Q is highlighted while quest BA3_NurseSickDragon is
 * unassigned, and every click subscribes to the dialog-end message and starts her current dialog.
 * When that dialog ends, the NurseDragonList actor goes into the backpack (only when new) and the
 * quest is assigned, both through the dialog's save request. A separate listener, alive between
 * OnEnable and OnDisable, forces a loader check when that quest completes.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_CareForDragon : StoryBehaviour {
    public SBB_MadameQ_CareForDragon() {
    }

    protected override void DoInit() {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA3_NurseSickDragon);
    }

    protected override void OnClickInRange() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog)
            return;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;
        GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.NurseDragonList).AddToBackPack(args.ssr, Lornevel.Story.AddToBackpackAcquireOption.WhenNew);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA3_NurseSickDragon, args.ssr, null);
    }

    private void OnEnable() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
    }

    private void OnDisable() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        if (args.quest.Id == (int)QuestId.BA3_NurseSickDragon)
            Actor.ForceLoaderCheck();
    }
}
