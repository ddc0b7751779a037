/*
 * Keeps the beaver idle at its wisdom field gnawing spawn, with no dialog and no behaviour;
 * ActiveInStory returns true with no condition. Once the act exceeds 3, it hands over to
 * SBB_Castor_WaterGnawpale_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Castor_Gnawing_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }
 
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "CastorGnawing";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Castor_WaterGnawpale_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
