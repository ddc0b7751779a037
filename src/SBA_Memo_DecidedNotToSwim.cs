/*
 * Forces the actor to reinitialize once its dialog ends.
 */
using Lornevel.Story;

public class SBA_Memo_DecidedNotToSwim : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		this.Actor.ForceInitialize();
	}
}
