/// <summary>
/// On init, calls OpenDoor on this object's botanic garden door component.
/// </summary>
public class SBA_BotanicGardenGate_Open : StoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<BotanicGardenDoorBehaviour>().OpenDoor();
	}
}
