/*
 * End state for Alfie: places Alfie at AlfieSpawn in the coffee room with the no-oneliners
 * behaviour, and never advances.
 */
using Lornevel.Story;

public class SBV_Alfie_OnParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
        Actor.State.SpawnPoint = "AlfieSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
