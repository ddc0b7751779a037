/// <summary>
/// Always counts as active and parks Madame Q at the office whiteboard with no behaviour. Once
/// AA1_BringMQ is assigned, it becomes ready to pass to the feed-dragon loader.
/// </summary>
public class SBA_MadameQ_GetAntidoteStoneFish_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_BringMQ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQWhiteboardDrawSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_FeedDragon_Loader"; }
    }
}
