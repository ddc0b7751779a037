/*
 * Clears the penguin's scene, spawn point and behaviour until the construct-bridge quest is
 * assigned, then hands over to the no-building-material loader. A quest-assigned listener, live
 * between Awake and OnDestroy, forces a loader check when that quest arrives, so the handover
 * happens at the moment of assignment.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Penguin_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Penguin_HasNoBuildingMaterial_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_ConstructBridge);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Other quest assignments reach this handler too but do nothing.
    /// </summary>
    void OnQuestAssigned(QuestMessageArgs args)
    {
        // If assigned quest is AA4_ConstructBridge
        if (args.quest.Id == 368)
            Actor.ForceLoaderCheck();
    }
}
