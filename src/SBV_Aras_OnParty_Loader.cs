/*
 * End state for Aras: places Aras at ArasSpawn in the coffee room with the no-oneliners behaviour,
 * and never advances.
 */
using Lornevel.Story;

public class SBV_Aras_OnParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
        Actor.State.SpawnPoint = "ArasSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
