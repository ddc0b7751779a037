/*
 * Places the lazy bee in the lazy beehive with its search-message dialog. The behaviour runs only
 * while the SpreadSearchMessage quest is assigned and the lazybee condition is open. It never
 * reports ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_LazyBee_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage) &&
                    !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("lazybee"); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieLazyBeehiveSceneName;
        Actor.State.SpawnPoint = "LazyBeeSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_LuieBijtjesOpsporingsbericht;
        // Falls back to an idle behaviour instead of an empty one once the condition is done.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_LazyBee_SearchMessage" : "SBB_LazyBee_Idle";
    }

    public override void SetNextStoryState() { }
}
