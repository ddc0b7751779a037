/// <summary>
/// On init, shrinks Delton at his spawn point after base initialisation.
/// </summary>
public class SBV_Droedeldruid_WantsToGrowAgain : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<DroedelDruidDelton>().MakeDeltonSmall(Actor.State.SpawnPoint);
    }
}
