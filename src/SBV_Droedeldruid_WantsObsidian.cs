/// <summary>
/// On init, returns Delton to normal size at his spawn point after base initialisation.
/// </summary>
public class SBV_Droedeldruid_WantsObsidian : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<DroedelDruidDelton>().MakeDeltonNormal(Actor.State.SpawnPoint);
    }
}
