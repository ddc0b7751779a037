/*
 * First throne step: places the throne at ThroneSpawn in the throne room without setting a
 * behaviour or dialog. It is ready once QA5_PolishThrone is assigned, then hands over to the
 * fabric use-icon loader.
 */
using Lornevel.Story;

public class SBQ_Throne_Dirty_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA5_PolishThrone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "ThroneSpawn";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Throne_UseIconFabric_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
