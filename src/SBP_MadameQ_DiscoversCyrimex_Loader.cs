/*
 * Puts MadameQ in the Spybond office with a click dialog about the Cyrimex school until act 4.
 * ActiveInStory stays true only until that same dialog has finished, and it decides whether the
 * dialog is set up as a pending story step.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for MadameQ while she discovers the Cyrimex school in act 3.
/// </summary>
public class SBP_MadameQ_DiscoversCyrimex_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_MQDiscoversCyrimexSchool);

    protected override string NextStoryStateLoader => "SBP_MadameQ_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "MadameQSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA3_MQDiscoversCyrimexSchool;

        // After the dialog has finished it can still be clicked, but without highlight; before
        // that, ending it forces a loader evaluation so ActiveInStory is read again.
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.DisableHighlightOnDialog = true;
        }
    }
}
