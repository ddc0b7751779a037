/*
 * Places Micky at the chocolate spawn in the ice world, highlighted, with the needs-food dialog on
 * click. Once that dialog has finished, the loader is ready and hands over to the waiting-for-food
 * loader.
 */
using Lornevel.Story;

public class SBA_Micky_NeedsFood_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Micky_WaitingForFood_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_MickyNeedsFood);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "MickyIceWallChocolateSpawn";

        var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        behaviourSettings.OnClickDialog = DialogNames.AA4_MickyNeedsFood;
        behaviourSettings.HighlightOnStart = true;
        behaviourSettings.DisableHighlightOnDialog = true;
        // The dialog that forces the loader check here is the same one IsReadyForNextBehaviour
        // waits for, so the handover can follow as soon as the dialog ends.
        behaviourSettings.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
