/// <summary>
/// On init it shows the qulliq lit, without any DefaultStoryBehaviour setup.
/// </summary>
public class SBA_LitQulliq_QulliqIsLit : StoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<LitQulliqBehaviour>().ShowQulliqLit();
	}
}
