/*
 * Tracks the BA1_MakeCandyPie quest. While the quest is assigned, it shows a quest-target icon at
 * StoreroomSpawn in the refectorium scene. Once the life elixir recipe is in the backpack, it
 * completes the DeliveredPie condition and removes that icon. In the arcadia scene it schedules a
 * candy bag reward. The QuestAssigned listener is added only when the quest is not yet assigned,
 * and it removes itself after the first match.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class MakeCandyPieMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA1_MakeCandyPie;

    #region QuestMonitor overwrites
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, CheckQuestComplete);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoad);

        Quest quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
        if (quest.Assigned)
        {
            GameController.Story.SceneStateMan
                .GetSceneState(GlobalNames.RefectoriumSceneName)
                .AddQuestNavIcon(AssociatedQuest, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");
        }
        else
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }

        // Checked once at start, so a backpack that already holds the recipe completes the
        // condition without waiting for a change.
        CheckQuestComplete();
    }
    #endregion
    #region Messaging functions
    void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoad);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener(Messages.BackPackChanged, CheckQuestComplete);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            GameController.Story.SceneStateMan
                .GetSceneState(GlobalNames.RefectoriumSceneName)
                .AddQuestNavIcon(AssociatedQuest, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");
        }
    }

    void CheckQuestComplete()
    {
        // Runs on every backpack change; without the recipe, nothing happens.
        if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LifeElixirRecipe))
        {
            return;
        }

        var ssr = new StateSaveRequest();
        GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.BA1_MakeCandyPie.DeliveredPie, ssr);
        ssr.Execute();

        GameController.Story.SceneStateMan.
            GetSceneState(GlobalNames.RefectoriumSceneName).
            RemoveQuestNavIcon(AssociatedQuest, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");
    }

    void OnSceneLoad(string scene)
    {
        // The reward is scheduled only in the arcadia scene, only while the quest is assigned, and
        // only if no candy bag is held yet.
        if (scene != GlobalNames.ArcadiaSceneName ||
            !GameController.Story.QuestMan.IsAssigned(AssociatedQuest) ||
            GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CandyBag))
        {
            return;
        }

        StoryBaseBehaviour script = Object.FindObjectOfType<ArcadiaHendelBehaviour>();
        // Schedules the candy bag at index 2 on the ArcadiaHendelBehaviour found in the loaded
        // scene.
        script.ScheduleRewardAtIndex(ActorId.CandyBag, 2);
    }
    #endregion
}
