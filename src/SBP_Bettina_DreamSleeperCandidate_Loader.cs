/*
 * Sets Bettina's dream sleeper candidate state in PlanetapieNdotoKoloni. Until her dream sleeper
 * dialog finishes, she stands at BettinaSpawn, highlighted, with that dialog on click and a
 * reinitialise after it. Once the dialog has finished, she moves to the dream machine spawn with
 * no behaviour. The loader is ready for Act 2 when the current act is above 1.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;

public class SBP_Bettina_DreamSleeperCandidate_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Bettina_StartAct2_Loader"; }
    }

    protected override bool ActiveInStory {
        get {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_BettinaDreamSleeper);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "BettinaSpawn";
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_BettinaDreamSleeper;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
        }
        else
        {
            Actor.State.SpawnPoint = "BettinaDreamMachineSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }

    }
}
