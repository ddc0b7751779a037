/*
 * Sets up Madame Q's time-runner step at the aquatic lab reading spot. While AA1_FindAirtightSuit
 * is unassigned, she is highlighted and her dialog assigns it. Afterwards her behaviour name is
 * cleared and no dialog is configured. Readiness for the complete-map loader is AA1_OpenTrunk
 * being completed, and a quest-completed listener forces a loader check at that moment.
 */
using Lornevel;
using Lornevel.Story;
public class SBA_MadameQ_TimeRunner_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA1_FindAirtightSuit); }
    }
    
    public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return QuestMan.IsCompleted(QuestId.AA1_OpenTrunk); 
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "MadameQMechaniclabReadingSpawn";
        if (ActiveInStory)
        {
            // Parameters are applied only in the active branch. Once the suit quest is assigned,
            // no click dialog is configured any more.
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.OnClickDialog = DialogNames.AA1_MQTelepolserTimeRunner;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_FindAirtightSuit);
			behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;            
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_CompleteMap_Loader"; }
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
    /// The listener spans Awake to OnDestroy and ignores every quest except AA1_OpenTrunk, the one
    /// IsReadyForNextBehaviour reads.
    /// </summary>
    private void OnQuestCompleted (QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_OpenTrunk)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
