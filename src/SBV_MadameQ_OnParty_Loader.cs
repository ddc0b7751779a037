/// <summary>
/// Loader van het karakter Madam Q als zij in het verjaardagsfeest verschijnt.
/// </summary>
public class SBV_MadameQ_OnParty_Loader : StoryBehaviourLoader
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
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
    }

    #endregion
}
