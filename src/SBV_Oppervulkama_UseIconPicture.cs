/*
 * After the picture item is used, this records the UnmaskedAlfred button action and starts the
 * VA5BrokeLever cutscene.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_UseIconPicture : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		Actions.PressedButtonAction("UnmaskedAlfred");
		UIController.StartCutscene(GlobalNames.VA5BrokeLever);
	}
}
