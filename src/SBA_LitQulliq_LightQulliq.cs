/// <summary>
/// Runs the default setup, then shows both the fireblubber and the cotton grass through the qulliq
/// behaviour.
/// </summary>
public class SBA_LitQulliq_LightQulliq : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();

		var behaviour = GetComponent<LitQulliqBehaviour>();
		behaviour.ShowFireblubber();
		behaviour.ShowNorthPoleCottonGrass();
	}
}
