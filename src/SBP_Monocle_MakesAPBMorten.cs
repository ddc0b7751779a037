/*
 * After the dialog, sets the gaveAPBs flag on the actor state and queues that state in the save
 * request.
 */
using Lornevel.Story;

public class SBP_Monocle_MakesAPBMorten : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        Actor.State.SetBool(SBP_Monocle_MakesAPBMorten_Loader.GaveAPBsProperty, true);
        args.ssr.Add(Actor.State, false);
    }
}
