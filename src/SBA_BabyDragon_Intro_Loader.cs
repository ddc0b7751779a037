/*
 * Places the baby dragon at its classroom spawn with no behaviour until the feed quest is
 * assigned. It then moves the actor to the feeding loader.
 */
using Lornevel.Story;

public class SBA_BabyDragon_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.AA1_FeedDragonAquarie);
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    
    /// <summary>
    /// This overrides SetNextStoryState directly: it writes the next loader's name into the actor
    /// state and saves it, instead of returning a NextStoryStateLoader name.
    /// </summary>
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBA_BabyDragon_FeedDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
