/*
 * Shows the eggs once the basket condition of the VA1_GetCrocodileTears quest is complete. It
 * checks at Start and on every update of that quest. The listener lives from Awake to OnDestroy,
 * so checks still run while the component is disabled.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <sizecoefficient>0.05</sizecoefficient>
public class CrocodileBasket : MonoBehaviour
{
    public GameObject eggs;

    private void Start()
    {
        CheckEggs();
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.VA1_GetCrocodileTears)
        {
            CheckEggs();
        }
    }

    private void CheckEggs()
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_GetCrocodileTears);
        if (quest.HasCompletedCondition(QuestConditions.VA1_GetCrocodileTears.CrocodileBasket))
            eggs.SetActive(true);
    }
}
