/// <summary>
/// Loader van het karakter Morag als zij in het verjaardagsfeest verschijnt.
/// </summary>
public class SBV_Morag_OnParty_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    /// <summary>
    /// Final party state.
    /// </summary>
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
        Actor.State.SpawnPoint = "MoragSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }

    #endregion
}
