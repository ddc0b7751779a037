/*
 * Puts the first submarine flamingo, no longer petrified, on the stage turn-around spawn in Port
 * Aquas with no behaviour until AA3_GetFlamingosOffStage is assigned, then hands off to the
 * wants-music loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SubmarineFlamingoOne_Freed_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_SubmarineFlamingoOne_WantsMusic_Loader).Name; } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_GetFlamingosOffStage); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingo1StageTurnAroundSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Swaps in the normal SubmarineFlamingo prefab in place of the petrified one set by the
        // act 3 start loader.
        Actor.State.Prefab = "SubmarineFlamingo";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Runs on every QuestAssigned message without checking the quest id.
        Actor.ForceLoaderCheck();
    }
}
