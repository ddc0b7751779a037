using Lornevel.Story;

/// <summary>
/// Loader for the MysteriousObject after Stig gives quest IdentifyMysteriousObject.
/// This Loader opens ActivityAgoraMysteriousObject.
/// </summary>
public class SBP_MysteriousObject_SeenMysteriousObject_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// This is an end stage inside act 3; the object never moves on from here.
    /// </summary>
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "MysteriousObjectSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
