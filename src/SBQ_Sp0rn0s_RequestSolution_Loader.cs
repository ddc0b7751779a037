/*
 * Loader that, while the solution quest is assigned, puts the actor in the arcade scene with a
 * highlighted click dialog and the request-solution behaviour. Otherwise the behaviour name is
 * emptied. Finishing that dialog makes the loader ready and leads to the gatekeeper loader.
 */
using Lornevel.Story;

public class SBQ_Sp0rn0s_RequestSolution_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsAssigned(QuestId.QA4_GetSpeurneusSolution);

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA4_SpeurneusGoudkoorts);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ArcadiaSceneName;
        Actor.State.SpawnPoint = "SpeurneusPlaying";

        // Scene and spawn are written even when the loader is inactive, so the actor's location is
        // set in both cases.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        paras.HighlightOnStart = true;
        paras.DisableHighlightOnDialog = true;
        paras.OnClickDialog = DialogNames.QA4_SpeurneusGoudkoorts;
        Actor.State.CurrentBehaviour = nameof(SBQ_Sp0rn0s_RequestSolution);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sp0rn0s_GateKeeper_A4_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
