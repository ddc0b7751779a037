/*
 * Shows the bath water on init and turns the droedels on after an item is picked, in addition to
 * the DefaultStoryBehaviour handling that its loader configures.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconDroedels : DefaultStoryBehaviour
{
	private Droedelbath droedelbath;

	protected override void DoInit()
	{
		this.droedelbath = base.GetComponent<Droedelbath>();
		this.droedelbath.SetWaterActive(true);
		base.DoInit();
	}

	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		this.droedelbath.SetDroedelsActive(true);
	}
}
