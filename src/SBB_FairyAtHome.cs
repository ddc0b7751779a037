/*
 * Shows this fairy only once BA2_FindBackElfSisters has completed the condition named after the
 * actor's lowercased prefab, re-checking on every quest update or completion message.
 */
using System;
using Lornevel;
using Lornevel.Story;

public class SBB_FairyAtHome : StoryBehaviour
{
    bool ShouldBeVisible
    {
        get
        {
            var bdListenQuest = GameController.Story.QuestMan.GetQuest(QuestId.BA2_FindBackElfSisters);
            var prefab = Actor.State.Prefab.ToLower();

            return bdListenQuest.HasCompletedCondition(prefab);
        }
    }

    protected override void DoInit()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);

        gameObject.SetActive(ShouldBeVisible);
    }

    /// <summary>
    /// Both listeners are removed so messages stop reaching a destroyed object.
    /// </summary>
    public void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        gameObject.SetActive(ShouldBeVisible);
    }
}
