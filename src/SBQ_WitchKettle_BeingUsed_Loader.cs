/*
 * Kettle step that runs the being-used behaviour at the chocolate-cement spawn with no dialog. It
 * is ready once QA5_RepairHouse is completed, then names the chocolate-cement-done loader as next
 * and saves the state.
 */
using Lornevel.Story;

public class SBQ_WitchKettle_BeingUsed_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_RepairHouse);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchKettleChocolateCementSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_WitchKettle_BeingUsed);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_WitchKettle_ChocolateCementDone_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
