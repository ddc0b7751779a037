/*
 * Sets up Najade handing out AA1_BringMQ at the chem lab. The dialog is always clickable. While
 * the quest is unassigned, she is highlighted and the dialog assigns it with ForceLoader
 * evaluation. Completing AA1_BringMQ makes the loader ready for the MQ-present loader.
 */
using Lornevel.Story;

public class SBA_Najade_GivesQuestBringMQ_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_BringMQ);
        }
    }

    /// <summary>
    /// While the quest is assigned but not completed, she stays clickable without highlight.
    /// </summary>
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA1_BringMQ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeChemlabIdleSpawn";

        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_NajadeGivesQuestBringMQ;
        
		if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_BringMQ);
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_MQPresent_Loader"; }
    }
}
