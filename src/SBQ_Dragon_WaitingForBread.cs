/// <summary>
/// Removes the picked item from the backpack and records the change in the same save request.
/// </summary>
public class SBQ_Dragon_WaitingForBread : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(Lornevel.Story.StateSaveRequest ssr, ItemPickedParams ipp)
	{
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ssr);
	}
}
