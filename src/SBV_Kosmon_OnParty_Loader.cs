/// <summary>
/// Loader van het karakter Kosmon als hij in het verjaardagsfeest verschijnt.
/// </summary>
public class SBV_Kosmon_OnParty_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    /// <summary>
    /// Final party state with no next loader.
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
        Actor.State.SpawnPoint = "KosmonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // The Kosmon, Madame Q and Monocle party loaders all set oneliner group 1.
        Actor.State.OnelinerGroup = 1;
    }

    #endregion
}
