/// <summary>
/// Default story behaviour that forces the actor to reinitialise after an item is picked.
/// </summary>
public class SBA_LadderBridgeSpot_PlaceLadders : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(Lornevel.Story.StateSaveRequest ssr, ItemPickedParams ipp)
	{
		Actor.ForceInitialize();
	}
}
