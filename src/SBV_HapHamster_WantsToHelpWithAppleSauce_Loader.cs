/*
 * Holds Hap Hamster in the refectorium for the applesauce quest. He is active while
 * VA2_MakeAppleSauce is assigned and becomes ready once the VA2_HapAppelmoes dialog has finished;
 * SetNextStoryState then saves the waiting-on-applesauce loader in his state.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_HapHamster_WantsToHelpWithAppleSauce_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_MakeAppleSauce); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_HapAppelmoes); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        
        // Before the quest is assigned, Hap stands at the same spawn but runs the idle behaviour,
        // and no dialog parameters are applied.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_HapHamster_Idle";
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA2_HapAppelmoes;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        
        Actor.State.CurrentBehaviour = "SBV_HapHamster_WantsToHelpWithAppleSauce";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_HapHamster_WaitingOnApplesauceToBeDone_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
