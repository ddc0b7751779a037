/*
 * Places the plastic island at its sea spawn in the cosmic mountain scene with no behaviour, until
 * the save-Fopstaartjes quest completes and the on-beach loader takes over. Completing the
 * find-dinosaurs-again quest forces the actor to re-initialize.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PlasticIsland_AtSea_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes); }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_PlasticIsland_OnBeach_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PlasticIslandSeaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so the listener lives as long as this
        // component.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA2_FindDinosaursAgain)
            Actor.ForceInitialize();
    }
}
