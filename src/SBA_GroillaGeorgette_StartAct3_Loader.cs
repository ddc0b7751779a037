/// <summary>
/// Places the gorilla at its idle spawn on Cosmic Mountain with no behaviour, and waits here until
/// the story reaches act 4 or later.
/// </summary>
public class SBA_GroillaGeorgette_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_GorillaGeorgette_StartAct4_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "GorillaGeorgetteIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
