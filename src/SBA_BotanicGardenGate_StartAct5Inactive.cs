/// <summary>
/// Inactive gate: init does nothing, and clicking in range only speaks the locked oneliner.
/// </summary>
public class SBA_BotanicGardenGate_StartAct5Inactive : StoryBehaviour
{
	protected override void DoInit()
	{
	}
	
	protected override void OnClickInRange()
	{
		PlayerOneliners.SpeakOneliner("BotanicGardenLocked", 3, 1f, true);
	}
}
