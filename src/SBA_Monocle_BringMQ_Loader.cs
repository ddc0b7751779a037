/// <summary>
/// Always active; leaves Monocle in the corridor with no behaviour until AA1_FeedDragonAquarie is
/// completed, then points to the letter-from-mom loader.
/// </summary>
public class SBA_Monocle_BringMQ_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_FeedDragonAquarie);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Monocle_LetterMom_Loader"; }
    }
}
