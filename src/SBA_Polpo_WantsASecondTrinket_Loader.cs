/*
 * Sets up Polpo's click dialog asking for the second trinket, highlighted until a dialog starts;
 * finishing that dialog is the only condition for handing over to the trinket waiting state.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Polpo asks for a second trinket by click dialog and moves on once that dialog is finished.
/// </summary>
public class SBA_Polpo_WantsASecondTrinket_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_WaitingForHisSecondTrinket_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_PolpoOnClickTrinketTwo);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA2_PolpoOnClickTrinketTwo;
        behaviourParams.OnItemDialog = DialogNames.AA2_PolpoUseIconTrinketTwo;
		// Forcing the loader after the dialog lets the just-finished click dialog make
		// IsReadyForNextBehaviour true straight away.
		behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
    }
}
