/// <summary>
/// Using the potion on the fountain plays the purification cutscene after the item is handled.
/// </summary>
public class SBA_PortAquasFountain_AcceptHorriblePotion : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(Lornevel.Story.StateSaveRequest ssr, ItemPickedParams ipp)
	{
		//play the cutscene on the story that the fountain is purified
		UIController.StartCutscene ("Cutscene_Aquarie_HorriblePotion");
	}
}
