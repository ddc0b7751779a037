/*
 * Keeps Najade at the idle spawn in Madame Q's office until act five, then hands over to the
 * act-five loader. Until the gatekeeper dialog has finished, she has the walks-with-dragons dialog
 * on click. After the gatekeeper dialog, her behaviour is cleared.
 */
using Pathfinding;
using Lornevel.Story;

public class SBA_Najade_MadameQIsWalkingWithDragons_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Najade_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_AntwanGatekeeper);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "NajadeMadameQIdleSpawn";

        if(ActiveInStory)
        {
            var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourSettings.OnClickDialog = DialogNames.AA4_NajadeMQWalksDragons;
            // Example: on a first visit the dialog is unfinished, so the highlight shows. After it
            // has played once, the next load keeps the click dialog but drops the highlight.
            behaviourSettings.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_NajadeMQWalksDragons);
            
            behaviourSettings.DisableHighlightOnDialog = true;
            // Forces a loader check after each talk, so the highlight state is recomputed.
            behaviourSettings.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
