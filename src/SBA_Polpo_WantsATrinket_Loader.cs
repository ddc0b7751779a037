/*
 * Story loader that places the actor at an idle spawn in the abyss scene. Clicking the actor opens
 * the trinket dialog, and the highlight is shown on start and dropped once that dialog runs.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Polpo_WantsATrinket_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Polpo_WaitingForHisTrinket_Loader";

    /// <summary>
    /// Readiness depends on the same dialog set as OnClickDialog below, so finishing that click
    /// dialog is what allows the move to the waiting loader.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_PolpoWantsTrinket);

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA2_PolpoWantsTrinket;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
