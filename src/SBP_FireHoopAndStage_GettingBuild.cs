/*
 * Builds up the fire hoop and stage visually as conditions of PA4_MakeFireHoopAndStage are
 * completed. On init, and on every update of that quest, it walks the list of completed
 * conditions. For each one it calls the matching Show method on the FireHoopAndStageBehaviour
 * component of the same object.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_FireHoopAndStage_GettingBuild
    : StoryBehaviour
{
    protected override void DoInit()
    {
        ActivateParts();

        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
            ActivateParts();
    }

    void ActivateParts()
    {
        var quest = GameController.Story.QuestMan.GetQuest(QuestId.PA4_MakeFireHoopAndStage);

        var behaviour = GetComponent<FireHoopAndStageBehaviour>();

        // Example: with Twig and RedCloth completed, NbCompletedConditions is 2 and the loop calls
        // ShowTwig and ShowRedCloth; on each later update, parts shown before are called again.
        for (var i = 0; i < quest.NbCompletedConditions; i++)
        {
            var condition = quest.GetCompletedCondition(i);

            if (condition == QuestConditions.PA4_MakeFireHoopAndStage.Twig)
                behaviour.ShowTwig();
            else if (condition == QuestConditions.PA4_MakeFireHoopAndStage.CottonCloth)
                behaviour.ShowCottonCloth();
            else if (condition == QuestConditions.PA4_MakeFireHoopAndStage.HippoStage)
                behaviour.ShowHippoStage();
            else if (condition == QuestConditions.PA4_MakeFireHoopAndStage.RedCloth)
                behaviour.ShowRedCloth();
            else if (condition == QuestConditions.PA4_MakeFireHoopAndStage.LuckyFire)
                behaviour.ShowLuckyFire();
        }
    }
}
