/*
 * Kettle step that runs the chocolate-cement behaviour at its spawn with no dialog. It is ready
 * once the QA5_HeksChocoladeCementDone dialog has finished, then names the being-used loader as
 * next and saves the state.
 */
using Lornevel.Story;

public class SBQ_WitchKettle_ChocolateCement_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksChocoladeCementDone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchKettleChocolateCementSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_WitchKettle_ChocolateCement);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_WitchKettle_BeingUsed_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
