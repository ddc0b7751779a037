/// <summary>
/// Places Aras at the beach dance spawn on Cosmic Mountain with no behaviour and oneliner group 1;
/// readiness is always false.
/// </summary>
public class SBA_Aras_BeachParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "ArasBeachdanceSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
        this.Actor.State.OnelinerGroup = 1;
    }
}
