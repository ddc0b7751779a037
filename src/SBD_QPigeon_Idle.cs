/// <summary>
/// Pigeon idle behaviour that preloads its oneliners and enables them on init.
/// </summary>
public class SBD_QPigeon_Idle : StoryBehaviour
{	
	protected override bool PreLoadOneliners { get { return true; } }
	protected override void DoInit ()
	{	
		actorOneliners.enabled = true;
	}
}
