/*
 * When the dialog ends, the actor teleports and then forces a loader check.
 */
using Lornevel.Story;

public class SBQ_Sp0rn0s_RequestSolution : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        InitiateTeleport(Actor.ForceLoaderCheck);
    }
}
