/// <summary>
/// Starts Sibold chilling at his spawn point before the default behaviour init runs.
/// </summary>
public class SBV_Sibold_ChillingInsideJacuzzi : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<Sibold>().StartChilling(Actor.State.SpawnPoint);
		base.DoInit();
	}
}
