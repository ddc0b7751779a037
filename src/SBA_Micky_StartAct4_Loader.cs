/*
 * Clears Micky's scene, spawn point and behaviour until the catch-thieves quest is assigned, then
 * hands over to the needs-food loader. Besides the readiness property, it listens for
 * quest-assigned messages between Awake and OnDestroy and forces a loader check when that quest
 * arrives.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Micky_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Micky_NeedsFood_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // Paired with the removal in OnDestroy so the handler does not outlive this component.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // If assigned quest is AA4_CatchThiefs
        if (args.quest.Id == 367)
            Actor.ForceLoaderCheck();
    }
}
