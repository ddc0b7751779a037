/*
 * When clicked, Madame Q plays VA2_MQBlaasbalgDone and gives the player the Bellows. She stays
 * active until that dialog has finished and idles afterwards; the loader is ready only once the
 * story's current act is above 2, and then the pincode mission loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WantsToGiveBellows_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_MQBlaasbalgDone); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Act 2 itself doesn't qualify: with CurrentAct 2 this is false, and with 3 it is true.
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_MadameQ_Idle";
            return;
        }
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.ActionsOnDialog.AddItemToGive(ActorId.Bellows);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.VA2_MQBlaasbalgDone;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_GiveMissionGetOwnPincode_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
