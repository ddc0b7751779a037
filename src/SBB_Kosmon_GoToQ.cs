/*
 * Runs Kosmon in two modes, chosen by whether the BA1 cure quest is complete. Before completion he
 * speaks oneliners and ignores clicks. After it he is highlighted until his current dialog is
 * finished, and a click plays that dialog. When it ends, both Madame Q and Kosmon re-check their
 * loaders. The quest-completed listener moves him from the first mode to the second without a
 * scene reload.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Kosmon_GoToQ : StoryBehaviour
{
    private ActorOneliners actoroneliners;

    protected override void DoInit()
    {
        // Added even when the quest is already complete; in that case it is only removed in
        // OnDestroy.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        // Added only once, so a repeated DoInit on the same object reuses the component.
        if (actoroneliners == null) { actoroneliners = gameObject.AddComponent<ActorOneliners>(); }

        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon))
        {
            Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
        }
        else
        {
            actoroneliners.enabled = true;
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // The message carries an int id, hence the cast.
        if (args.quest.Id != (int)QuestId.BA1_CureSpeurneusAndDragon) { return; }
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        if (actoroneliners != null) { actoroneliners.enabled = false; }
        // Stays off if the dialog was finished before the quest completed.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
    }

    protected override void OnClickInRange()
    {
        // Clicks do nothing before the cure quest is complete, matching the oneliner mode.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon)) { return; }
        Actor.Highlighted = false;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        var madameQ = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
        madameQ.ForceLoaderCheck();
        // Madame Q is re-checked too, since this dialog ending can change her story state as well
        // as Kosmon's.
        Actor.ForceLoaderCheck();
    }
}
