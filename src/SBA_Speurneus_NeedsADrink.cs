/*
 * Story behaviour for Speurneus's drink dialog: when the dialog ends it starts a teleport that
 * finishes with Actor.ForceInitialize, and every QuestAssigned message also re-initialises the
 * actor whatever the quest id.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_NeedsADrink : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        InitiateTeleport(Actor.ForceInitialize);
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removing the listener keeps later QuestAssigned messages from reaching a destroyed
        // behaviour.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        Actor.ForceInitialize();
    }
}
