/*
 * Holds Sumiko in the Cosmic Mountain jacuzzi with no current behaviour until the get snow monkeys
 * out quest is assigned, then hands over to her quest-giving loader.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Idle in the jacuzzi until the get snow monkeys out quest is assigned.
/// </summary>
public class SBA_SnowMonkeySumiko_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SnowMonkeySumiko_GiveQuestBuildIglo_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_GetSnowMonkeysOut); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SumikoOnsenJacuzziSpawn";
        // An empty behaviour name leaves her without a story behaviour while she waits.
        Actor.State.CurrentBehaviour = string.Empty;
    }
    
    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Other quest assignments are ignored, so only this quest asks the actor for a loader
        // check.
        if(args.quest.Id == (int)QuestId.AA3_GetSnowMonkeysOut)
            Actor.ForceLoaderCheck();
    }
}
