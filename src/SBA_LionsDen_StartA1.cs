/*
 * Keeps the lion's den scenery in step with the AA1_ReturnSeaLion quest. DoInit sets the look once
 * from the quest's current state. While the object is enabled, assigned and completed messages for
 * that quest set it again through the same UpdateVisual path.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
public class SBA_LionsDen_StartA1 : StoryBehaviour
{
    protected override void DoInit()
    {
        UpdateVisual(GameController.Story.QuestMan.GetQuest(QuestId.AA1_ReturnSeaLion));
    }
    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }
    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }
    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_ReturnSeaLion)
        {
            UpdateVisual(args.quest);
        }
    }
    /// <summary>
    /// Completed is tested after Assigned, so it wins. Assigned and completed gives Deserted,
    /// assigned only gives Opened, and neither gives ClosedOff.
    /// </summary>
    private void UpdateVisual(Quest quest)
    {
        LionsDenBehaviour.LionsDenState State = LionsDenBehaviour.LionsDenState.ClosedOff;
        if (quest.Assigned)
        {
            State = LionsDenBehaviour.LionsDenState.Opened;
        }

        if (quest.Completed)
        {
            State = LionsDenBehaviour.LionsDenState.Deserted;
        }

        GetComponent<LionsDenBehaviour>().SetState(State);
    }
}
