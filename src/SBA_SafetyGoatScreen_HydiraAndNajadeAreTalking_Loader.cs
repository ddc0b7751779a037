/*
 * Story loader for the lab screen that is never ready for a next loader. It shows the Hydira and
 * Najade behaviour until AA2_GetIngredientsAntidoteOnsen is completed, and shows the normal image
 * behaviour after that.
 */
using Lornevel.Story;

public class SBA_SafetyGoatScreen_HydiraAndNajadeAreTalking_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen);

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "SafetyGoatScreen";
        // Scene and spawn are set the same in both branches; only the behaviour name switches on
        // quest completion.
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBA_SafetyGoatScreen_HydiraAndNajadeAreTalking";
        }
        else
        {
            Actor.State.CurrentBehaviour = "SBA_SafetyGoatScreen_NormalImage";
        }
    }
}
