/*
 * Always-active loader that runs the bellows-working behaviour in Madame Q's office. It is ready
 * once VA2_HeatNest has its Bellows condition completed, which that behaviour does on init, and
 * then it saves the wants-to-give-bellows loader.
 */
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WorkingOnBellows_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA2_HeatNest).HasCompletedCondition(QuestConditions.VA2_HeatNest.Bellows); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        Actor.State.CurrentBehaviour = "SBV_MadameQ_WorkingOnBellows";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WantsToGiveBellows_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
