/*
 * Monitors the racket quest given by Kosmon with the engine as target: it marks the engine room as
 * entered the first time that scene loads. While the quest is still open, it waits for completion
 * to finish act 5 and play the act-5 cutscene. An unfinished quest also triggers an engine-part
 * integrity check at start.
 */
using Lornevel;
using Lornevel.Story;

public class FixRacketMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(FixRacketMonitor.AssociatedQuest);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Kosmon };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.LornevelEngine };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[] { ActorId.ListEngineParts };
        }
    }

    public override void StartMonitor()
    {
        // Registered before the completion check, so the engine room flag is still recorded after
        // the quest is done.
        Messenger.AddListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
        // A completed quest gets no completion listener and no integrity check.
        if (this.IsCompleted)
        {
            return;
        }
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        SBQ_EnignePartVerifier.EnsureEnginePartStoryIntegrity();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)FixRacketMonitor.AssociatedQuest)
        {
            return;
        }
        Actions.PressedButtonAction("Motorfreak");
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        // Finishing act 5 goes into the completion's own save request. The HUD is then reset and
        // the cutscene starts at the "AfterCutsceneSpawn" point in the dining room.
        GameController.Story.SetActFinished(5, args.ssr);
        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        UIController.StartCutscene(GlobalNames.QuestieAct5CutsceneName, GlobalNames.QuestieDiningRoom, "AfterCutsceneSpawn", false);
    }

    private void OnSceneLoaded(string scene)
    {
        if (scene != GlobalNames.EngineRoomSceneName)
        {
            return;
        }
        SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.EngineRoomSceneName);
        // The flag is written only on the first engine room load; later loads return here without
        // saving.
        if (sceneState.GetBool("roomentered"))
        {
            return;
        }
        sceneState.SetBool("roomentered", true);
        // Saved at once by itself rather than batched with other changes.
        StateSaveRequest.SaveState(sceneState);
    }

    private static readonly QuestId AssociatedQuest = QuestId.QA1_FixRacket;
}
