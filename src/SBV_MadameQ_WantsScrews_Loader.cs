/*
 * Once VA2_HeatNest is assigned, Madame Q offers the screws mission in her office and assigns
 * VA2_FindTheScrews through the click dialog's actions. That assignment makes the loader ready,
 * and SetNextStoryState then saves the waiting-for-screws loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WantsScrews_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HeatNest); }
    }
    
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_FindTheScrews); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        
        // Until VA2_HeatNest is assigned, she stays idle at the same spawn, so the screws mission
        // can't be picked up early.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_MadameQ_Idle";
            return;
        }
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieVijzen;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_FindTheScrews);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingForScrews_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
