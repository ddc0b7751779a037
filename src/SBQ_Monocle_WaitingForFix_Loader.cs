/*
 * Runs the waiting-for-fix stage. It places the actor in the corridor with the waiting dialog and
 * the SBQ_Monocle_WaitingForFix behaviour, which handles item use itself. The loader advances once
 * QA1_FixMonocle is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Monocle_WaitingForFix_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixMonocle);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";
        // No behaviour parameters are applied here; on click, SBQ_Monocle_WaitingForFix starts the
        // actor's current dialog itself.
        Actor.State.CurrentDialog = DialogNames.QA1_MonocleWachtOpReparatie;
        Actor.State.CurrentBehaviour = "SBQ_Monocle_WaitingForFix";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Monocle_ReceiveMonoctail_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
