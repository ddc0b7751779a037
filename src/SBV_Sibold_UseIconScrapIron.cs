/// <summary>
/// Places Sibold at his spawn point with the idle animation before the quest items receiver init
/// runs.
/// </summary>
public class SBV_Sibold_UseIconScrapIron : QuestItemsReceiver
{
	protected override void DoInit()
	{
		var sibold = this.GetComponent<Sibold>();
		sibold.SetSiboldLocation(Actor.State.SpawnPoint);
		sibold.GoToIdleAnim();

		base.DoInit();
	}
}
