/*
 * Sets up Madame Q's protect-crew step in Kosmon's office. Her click dialog is always set. While
 * AA1_ProtectCrew is unassigned, she is highlighted and the dialog assigns both AA1_CauseCrashSara
 * and AA1_ProtectCrew. Readiness for the stonefish-antidote loader depends on
 * AA1_GetAntidoteStonefish being assigned, a quest this loader does not hand out.
 */
using Lornevel.Story;
public class SBA_MadameQ_ProtectCrew_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // This turns false as soon as the dialog below assigns ProtectCrew.
        get { return !QuestMan.IsAssigned(QuestId.AA1_ProtectCrew); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return QuestMan.IsAssigned(QuestId.AA1_GetAntidoteStonefish); 
        }
    }
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQNavigatiaIdleSpawn";

        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_MQGivesQuestProtectCrew;

        if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
			behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_CauseCrashSara);
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_ProtectCrew);
			behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_GetAntidoteStoneFish_Loader"; }
    }
}
