/// <summary>
/// Runs the default story behaviour setup first, then hides the squirrel's chocolate spots.
/// </summary>
public class SBA_Kwicky_NeedsASweater : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();

		GetComponent<SquirrelSweaterBehaviour>().HideChocolateSpots();
	}
}
