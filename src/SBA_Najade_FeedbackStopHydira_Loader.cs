/*
 * Sets up Najade's feedback about stopping Hydira in the mechanic lab. Her feedback dialog stays
 * clickable. Until that dialog has finished, she is highlighted on start and the dialog uses
 * ForceLoader evaluation. The loader becomes ready for the act 2 loader once the story act exceeds
 * 1.
 */
using Lornevel.Story;

public class SBA_Najade_FeedbackStopHydira_Loader : StoryBehaviourLoader
{

   public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return GameController.Story.CurrentAct > 1; 
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_StartAct2_Loader"; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabAngrySpawn";

        string dialogName = DialogNames.AA1_NajadeFeedbackStopHydira;

        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = dialogName;
        behaviourParams.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(dialogName);

        if (!GameController.Story.DialogMan.IsDialogFinished(dialogName))
        {
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }
}
