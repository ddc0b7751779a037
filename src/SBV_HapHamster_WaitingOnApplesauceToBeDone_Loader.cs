/*
 * Positions Hap Hamster at the cooking spawn in the refectorium and sets up his click dialog. Once
 * the VA2_HapAppelmoesDone dialog has finished, the loader counts as ready, and SetNextStoryState
 * saves the patent loader as his next one.
 */
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_HapHamster_WaitingOnApplesauceToBeDone_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_HapAppelmoesDone); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // With the ingredient quest completed, a click plays the done dialog and gives AppleSauce,
        // and finishing that dialog is what makes IsReadyForNextBehaviour true; otherwise the
        // earlier VA2_HapAppelmoes dialog plays again.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CollectAppleSauceIngredients))
        {
            parameters.ActionsOnDialog.AddItemToGive(ActorId.AppleSauce);
            parameters.OnClickDialog = DialogNames.VA2_HapAppelmoesDone;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            parameters.OnClickDialog = DialogNames.VA2_HapAppelmoes;
        }
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_HapHamster_WantsToHelpWithPatent_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
