/*
 * Lets Sakura hand out AA3_BuildIglooForSnowMonkeys at the Onsen jacuzzi. While that quest is
 * unassigned, a highlighted click dialog assigns it; afterwards the behaviour is cleared. Two
 * listeners drive re-evaluation: assigning the igloo quest calls Actor.ForceLoaderCheck, and
 * completing AA3_RecyclePlastic calls Actor.ForceInitialize. Completing AA3_RecyclePlastic also
 * makes SBA_SnowMonkeySakura_StandingAtIgloo_Loader ready.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SnowMonkeySakura_GiveQuestBuildIglo_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SnowMonkeySakura_StandingAtIgloo_Loader"; }
    }

    protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_BuildIglooForSnowMonkeys); } }

    /// <summary>
    /// Readiness waits on the plastic recycling quest, not on the igloo quest this loader assigns.
    /// Speurneus' block dialog sets that quest's RecycledPlastic condition.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_RecyclePlastic); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SakuraOnsenJacuzziSpawn";

        if (ActiveInStory)
        {
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_SnowmonkeyGivesQuestBuildIgloo;
            behaviourParam.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_BuildIglooForSnowMonkeys);
            behaviourParam.HighlightOnStart = true;
            behaviourParam.DisableHighlightOnDialog = true;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
    
    protected void Awake()
    {
        // Both subscriptions are undone in OnDestroy in the same pairing.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Only the igloo quest's assignment matters here; after it, a check sees ActiveInStory as
        // false.
        if (args.quest.Id == (int)QuestId.AA3_BuildIglooForSnowMonkeys)
            Actor.ForceLoaderCheck();
    }
    
    private void OnQuestComplete(QuestMessageArgs args)
    {
        if(args.quest.Id == (int)QuestId.AA3_RecyclePlastic)
            Actor.ForceInitialize();
    }
}
