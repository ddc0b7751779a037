/*
 * Puts the metal trunk in the aquatic lab with SBA_MetalTrunk_Openable once
 * AA1_SecureDangerousShip is completed. It never reports readiness for a next loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_MetalTrunk_Openable_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_SecureDangerousShip);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        // While the quest is not completed, no scene, spawn or behaviour is written.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "AquaticLabMetalTrunkSpawn";
            Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
            Actor.State.CurrentBehaviour = "SBA_MetalTrunk_Openable";
        }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Completion of the quest that ActiveInStory reads triggers ForceInitialize on the actor
    /// rather than ForceLoaderCheck. The listener spans Awake to OnDestroy.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_SecureDangerousShip)
        {
            Actor.ForceInitialize();
        }
    }
}
