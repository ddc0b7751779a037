/*
 * Sets up Madame Q's feed-the-dragon step. While AA1_FeedDragonAquarie is unassigned, she stands
 * highlighted at the office whiteboard, and her dialog assigns that quest and gives the feeding
 * list. Once the quest is assigned, she waits in the classroom instead. Completing the quest makes
 * the loader ready for the time-runner loader.
 */
using Lornevel.Story;
public class SBA_MadameQ_FeedDragon_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA1_FeedDragonAquarie); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_FeedDragonAquarie); }
    }

    public override void SetActiveStoryState()
    {
        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_MQGivesQuestFeedDragonAquarie;

        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.SpawnPoint = "MadameQWhiteboardDrawSpawn";
            
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;


            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_FeedDragonAquarie);
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.ListFeedDragon);
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
            Actor.State.SpawnPoint = "MadameQSpawn";
        }

        // This is set outside the branch, so SBA_MadameQ_FeedDragon and its quest-completed
        // listener run both before and after the quest is handed out.
        Actor.State.CurrentBehaviour = "SBA_MadameQ_FeedDragon";
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_TimeRunner_Loader"; }
    }
}
