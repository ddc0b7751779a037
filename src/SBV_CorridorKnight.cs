/*
 * Shows this knight only when the VA4_ReinforceCastle condition named in its own state property is
 * complete. While hidden it listens for QuestUpdated and rechecks on updates to that quest, and it
 * drops the listener once visible. OnDestroy removes the listener only when still hidden, matching
 * the cases where it is still registered.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_CorridorKnight : StoryBehaviour
{
    public static readonly string ConditionPropertyName = "associatedCondition";

    bool isVisible = false;

    override protected void DoInit()
    {
        UpdateVisiblility();
        if (!isVisible)
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    public void OnDestroy()
    {
        if (!isVisible)
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA4_ReinforceCastle)
        {
            UpdateVisiblility();
            if (isVisible)
                Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        }
    }

    void UpdateVisiblility()
    {
        // Reads which quest condition this knight is tied to from its actor state.
        string condition = Actor.State.GetString(ConditionPropertyName);
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_ReinforceCastle);
        isVisible = quest.HasCompletedCondition(condition);
        this.gameObject.SetActive(isVisible);
    }
}
