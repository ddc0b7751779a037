using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for the Oculientje that should be always available after starting Oculientje.
/// </summary>
public class SBP_Oculientje_DreamLabWithMonocle_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// This stage lasts for the rest of act 3 and only ends once the act number exceeds 3.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;
    
    protected override string NextStoryStateLoader => "SBP_Oculientje_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "OculientjeDreamMachineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
