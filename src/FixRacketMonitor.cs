using Lornevel;
using Lornevel.Story;

// Token: 0x0200012F RID: 303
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

    // Token: 0x060007DA RID: 2010 RVA: 0x0002B658 File Offset: 0x00029858
    public override void StartMonitor()
    {
        // The scene listener is added before the completion check, so the engine room entry flag
        // is still recorded after the quest is done.
        Messenger.AddListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
        if (this.IsCompleted)
        {
            return;
        }
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        // Runs only while the quest is unfinished, on each start.
        SBQ_EnignePartVerifier.EnsureEnginePartStoryIntegrity();
    }

    // Token: 0x060007DB RID: 2011 RVA: 0x0002B69C File Offset: 0x0002989C
    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    // Token: 0x060007DC RID: 2012 RVA: 0x0002B6E4 File Offset: 0x000298E4
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)FixRacketMonitor.AssociatedQuest)
        {
            return;
        }
        // The button action name is passed as a fixed string; renaming it on the other side breaks
        // this silently.
        Actions.PressedButtonAction("Motorfreak");
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        // Finishing the quest ends act 5 inside the same save request, then returns the HUD to
        // normal before the cutscene starts.
        GameController.Story.SetActFinished(5, args.ssr);
        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        UIController.StartCutscene(GlobalNames.QuestieAct5CutsceneName, GlobalNames.QuestieDiningRoom, "AfterCutsceneSpawn", false);
    }

    // Token: 0x060007DD RID: 2013 RVA: 0x0002B768 File Offset: 0x00029968
    private void OnSceneLoaded(string scene)
    {
        if (scene != GlobalNames.EngineRoomSceneName)
        {
            return;
        }
        SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.EngineRoomSceneName);
        // The flag is written only on the first entry; later loads return early and skip the save.
        if (sceneState.GetBool("roomentered"))
        {
            return;
        }
        sceneState.SetBool("roomentered", true);
        StateSaveRequest.SaveState(sceneState);
    }

    // Token: 0x04000AA9 RID: 2729
    private static readonly QuestId AssociatedQuest = QuestId.QA1_FixRacket;
}
