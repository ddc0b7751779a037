/*
 * ActiveInStory always returns false, and SetActiveStoryState doesn't consult it, so Madame Q's
 * vitamins mission is always set up in her office. The loader is ready once VA2_CureMadameQ is
 * assigned, and then the waiting-for-vitamins loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_GotSick_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return false; } }
    
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_CureMadameQ); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieVitaminen;
        // Assigning the quest through the dialog actions is what satisfies
        // IsReadyForNextBehaviour.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_CureMadameQ);
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingForVitamins_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
