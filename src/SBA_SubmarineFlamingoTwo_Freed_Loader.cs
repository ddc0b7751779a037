/*
 * Puts the second submarine flamingo, no longer petrified, on the stage knee-tuck spawn in Port
 * Aquas with no behaviour until AA3_GetFlamingosOffStage is completed, then hands off to the
 * off-stage loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SubmarineFlamingoTwo_Freed_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_SubmarineFlamingoTwo_OffStage_Loader).Name; } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_GetFlamingosOffStage); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingo2StageKneeTuckSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Replaces the petrified prefab used in the act 3 start state.
        Actor.State.Prefab = "SubmarineFlamingo";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only completion of AA3_GetKahikisLyre re-initialises the actor; other quest completions
        // are ignored.
        if (args.quest.Id == (int)QuestId.AA3_GetKahikisLyre) {
            Actor.ForceInitialize();
        }
    }
}
