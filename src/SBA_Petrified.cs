/*
 * On click, runs the base click handling and then the player speaks the AA3_Petrified one-liner.
 */
using Lornevel;
public class SBA_Petrified : StoryBehaviour
{	
	protected override void DoInit() {   } 	
	protected override void OnClickInRange()
	{  
		base.OnClickInRange();
		PlayerOneliners.SpeakOneliner("AA3_Petrified", 1f, true);
	}
}
