/*
 * Story behaviour for the Aras intercom. On init it sets the actor's portrait property to "Aras",
 * and after a dialog it fires the "FoundAras" button action. While enabled it listens for
 * completed quests and destroys its own object once VA3_FreeAras completes.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_ArasIntercom_GiveMissionFreeAras : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, "Aras");
        base.DoInit();
    }

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        Actions.PressedButtonAction("FoundAras");
    }

    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDisable()
    {
        // Removing the listener on disable mirrors OnEnable, so the messenger never calls back
        // into a disabled or destroyed object.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA3_FreeAras)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
