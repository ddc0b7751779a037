/*
 * When PA2_StopTimeThiefOne is assigned, which happens each time a time-thief battle is started,
 * Zola starts a teleport. Its callback then forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_TeleportsAwayWithHerNewTelepolser : StoryBehaviour
{
    protected override void DoInit()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_StopTimeThiefOne)
        {
            InitiateTeleport(() =>
            {
                this.Actor.ForceLoaderCheck();
            });
        }
    }
}
