/*
 * Places Lycia at her spawn, highlighted until her intro dialog starts, with that dialog on click.
 * Once it has been finished, the loader is ready to advance, and ForceLoader is the evaluation
 * method after the dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WantsToIntroduceHerself_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Lycia_WaitingForFluxCapacitor_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_LyciaIntro);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.PA1_LyciaIntro;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
