/*
 * Keeps Flip at the Port Aquas idle spawn and, until the want-coffee dialog has been finished,
 * highlights it with that dialog on click. After the dialog its behaviour is cleared, and the
 * loader advances at act 4.
 */
using Lornevel.Story;

public class SBA_Flip_WantsCoffee_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_Flip_StartAct4_Loader"; } }
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_FlipFlopWantCoffee);
        }
    }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "FlipPortAquasIdleSpawn";

        if (ActiveInStory)
        {
            var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            dsbp.HighlightOnStart = true;
            dsbp.DisableHighlightOnDialog = true;
            dsbp.OnClickDialog = DialogNames.AA3_FlipFlopWantCoffee;
            // Evaluation after the dialog uses ForceLoader, and finishing this dialog turns
            // ActiveInStory false, so a later call of this method takes the else branch.
            dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

}
