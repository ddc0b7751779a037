/*
 * After the dialog, teleports Najade away and then forces a loader check.
 */
using Lornevel.Story;

public class SBA_Najade_GivesQuestAntidotePortAquas : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		InitiateTeleport (()=>
		{
			Actor.ForceLoaderCheck(); 
		});
	}	
}
