/*
 * While Jimmy's dream sleeper dialog is unfinished, he stands at his usual spawn, highlighted,
 * with that dialog on click. Afterwards he is placed at the dream machine spawn with no behaviour.
 */
using Lornevel.Story;
using UnityEngine.Timeline;

/// <summary>
/// This loader runs the behaviour of Jimmy being a candidate for dream sleeping
/// </summary>
public class SBP_Jimmy_CandidateDreamSleeper_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Jimmy_StartAct2_Loader";

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_JimmyDreamSleeper);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        if(ActiveInStory) {
            Actor.State.SpawnPoint = "JimmySpawn";
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_JimmyDreamSleeper;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            // The highlight goes off while the dialog runs, and ForceInitialize is the evaluation
            // method after it.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
        }
        else {
            // Once the dialog is finished, ActiveInStory is false, so any later call of this
            // method takes this branch.
            Actor.State.SpawnPoint = "JimmyDreamMachineSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
