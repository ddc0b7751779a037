/*
 * Polpo waits in the abyss for his second trinket. Clicking him plays one dialog, and using the
 * trinket plays another and runs SBA_Polpo_ReceivesATrinket. Both paths request a loader
 * evaluation, and the next loader is chosen once the item dialog has been finished.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Polpo_WaitingForHisSecondTrinket_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_EndAct2_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_PolpoUseIconTrinketTwo);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA2_PolpoOnClickTrinketTwo;
        behaviourParams.OnItemDialog = DialogNames.AA2_PolpoUseIconTrinketTwo;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.ForceLoaderOnItem = true;
        behaviourParams.UseIconItem = ActorId.Trinket;
        // That behaviour removes the handed-over item from the backpack, puts it in the abyss at a
        // spawn named after its id, and re-initializes it.
        Actor.State.CurrentBehaviour = "SBA_Polpo_ReceivesATrinket";
    }
}
