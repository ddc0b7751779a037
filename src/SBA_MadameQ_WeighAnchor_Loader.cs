/*
 * Sets up Madame Q's weigh-anchor step at the pilot spawn. The click dialog is always set. While
 * AA1_FindUnderwaterGear is unassigned, she is highlighted and the dialog assigns AA1_WeighAnchor
 * and AA1_FindUnderwaterGear. Completing the underwater-gear quest makes the loader ready for the
 * idle loader.
 */
using Lornevel.Story;
public class SBA_MadameQ_WeighAnchor_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // This and readiness read the same quest. Unassigned means active, assigned but not
        // completed means waiting, and completed means ready.
        get { return !QuestMan.IsAssigned(QuestId.AA1_FindUnderwaterGear); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return QuestMan.IsCompleted(QuestId.AA1_FindUnderwaterGear); 
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQNavigatiaPilotSpawn";

        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_MQGivesQuestWeighAnchor;

        if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_WeighAnchor);
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_FindUnderwaterGear);
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_IdlingAfterUnderwaterGear_Loader"; }
    }
}
