/// <summary>
/// Final loader for the throne actor. It always keeps the actor at PinCodeSpawn in the school. It
/// assigns the waiting behaviour only while the current scene state lacks HasThroneBeenOpened;
/// otherwise it assigns no behaviour.
/// </summary>
public class SBP_ThroneTvPinCode_WaitingForPincode_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            SceneState state = GameController.Story.SceneStateMan.GetCurrentSceneState();

            if (state != null)
            {
                return !state.GetBool(SBP_PlanetapieCyrimexSchool_Scenebehaviour.HasThroneBeenOpened);
            }

            // With no current scene state, the actor is treated as inactive and gets no behaviour.
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "PinCodeSpawn";

        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBP_ThroneTvPinCode_WaitingForPincode";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
