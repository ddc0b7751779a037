/*
 * After the frog item is used, this records the GaveZenFrog action. It then starts the VA5FixLever
 * cutscene, passing the switch room and the OutVolcanoSwitchRoom spawn.
 */
using Lornevel.Story;

public class SBV_Sibold_UseIconFrog : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		Actions.PressedButtonAction("GaveZenFrog");
		UIController.StartCutscene(GlobalNames.VA5FixLever, GlobalNames.VernieSwitchRoom, "OutVolcanoSwitchRoom", false);
	}
}
