/*
 * Once an item has been accepted and the base actions have run, this turns on the battery visual
 * of the control panel component.
 */
using Lornevel.Story;

public class SBP_DreamlineControlPanel_AcceptBattery : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions(ssr, ipp);
		GetComponent<NDotoDreamlineControlPanelBehaviour>().ToggleBatteryVisual(true);
	}
}
