/// <summary>
/// Runs the default behaviour setup, then shows the fireblubber through the LitQulliqBehaviour
/// component.
/// </summary>
public class SBA_LitQulliq_AddCottonGrass : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();

		GetComponent<LitQulliqBehaviour>().ShowFireblubber();
	}
}
