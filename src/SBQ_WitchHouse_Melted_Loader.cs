/*
 * First witch-house step: shows the melted house at WitchHouseSpawn with no dialog. It waits until
 * the QA5_HeksChocoladeCementDone dialog has finished, then names the chocolate-cement use-icon
 * loader as next and saves.
 */
using Lornevel.Story;

public class SBQ_WitchHouse_Melted_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksChocoladeCementDone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchHouseSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_WitchHouse_Melted);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_WitchHouse_UseIconChocolatecement_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
