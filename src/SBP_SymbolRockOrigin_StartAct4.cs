/// <summary>
/// Answers a click on the rock with the GateClosed_0 player oneliner.
/// </summary>
public class SBP_SymbolRockOrigin_StartAct4 : StoryBehaviour
{

	protected override void DoInit()
	{
	}

	protected override void OnClickInRange()
	{
		PlayerOneliners.SpeakOneliner("GateClosed_0");
	}

}
