/*
 * Keeps the baby dragon at its classroom spawn, running the feeding behaviour while the feed quest
 * is active and no behaviour otherwise. It hands over to the act-two loader after act 1.
 */
using Lornevel.Story;

public class SBA_BabyDragon_FeedDragon_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsActive(QuestId.AA1_FeedDragonAquarie);
    
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    protected override string NextStoryStateLoader => "SBA_BabyDragon_StartAct2_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";
        // The behaviour name follows ActiveInStory, so the dragon stops taking food once the quest
        // is no longer active.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBA_BabyDragon_FeedDragon" : string.Empty;
    }
}
