/*
 * Shows control panel parts as the two related quests progress. Each quest condition name is also
 * the name of a child object: FetchItems maps names to children once, and UpdateVisibility
 * activates the child of every completed condition. Quest updated and completed messages, received
 * while enabled, rerun that pass only for the related quests. Parts are only switched on here,
 * never off.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SBQ_KwoetControlPanelParts : StoryBehaviour
{
    public static readonly QuestId[] RelatedQuests = new QuestId[]
    {
        QuestId.QA4_FixCompass,
        QuestId.QA4_DeliverPinnenpins
    };

    private Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();

    protected override void DoInit()
    {
        FetchItems();
        UpdateVisibility();
    }

    public void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    public void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    private void FetchItems()
    {
        for (int i = 0, cnt = RelatedQuests.Length; i < cnt; ++i)
        {
            Quest q = GameController.Story.QuestMan.GetQuest(RelatedQuests[i]);
            for (int j = 0, cnt2 = q.NbConditions; j < cnt2; ++j)
            {
                string condition = q.GetCondition(j);
                // Dictionary.Add throws if the two quests share a condition name.
                items.Add(condition, gameObject.FindChild(condition));
            }
        }
    }

    private void UpdateVisibility()
    {
        for (int i = 0, cnt = RelatedQuests.Length; i < cnt; ++i)
        {
            Quest q = GameController.Story.QuestMan.GetQuest(RelatedQuests[i]);
            for (int j = 0, cnt2 = q.NbCompletedConditions; j < cnt2; ++j)
            {
                string condition = q.GetCompletedCondition(j);
                // Completed conditions with no mapped child are skipped, so an empty map activates
                // nothing.
                if(items.ContainsKey(condition))
                {
                    items[condition].SetActive(true);
                }
            }
        }
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        bool ourQuest = false;

        for (int i = 0, cnt = RelatedQuests.Length; i < cnt; ++i)
        {
            // The message's quest id is compared as an int, so the enum is cast.
            if((int)RelatedQuests[i] == args.quest.Id)
            {
                ourQuest = true;
                break;
            }
        }

        if(!ourQuest)
        {
            return;
        }

        UpdateVisibility();
    }
}
