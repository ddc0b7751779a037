/*
 * On init, this passes whether VA5_TurnOnVulcano is completed to SwitchRoomBehaviour.SetVulcanoOn.
 */
using Lornevel.Story;

public class SBV_SwitchRoom : StoryBehaviour
{
	protected override void DoInit()
	{
		var quest = GameController.Story.QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano);
		GetComponent<SwitchRoomBehaviour>().SetVulcanoOn(quest);
	}
}
