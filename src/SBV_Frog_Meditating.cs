/*
 * When the frog meditation dialog reaches node 14, the frog goes into the backpack, a flag is set
 * for the loader, and the actor re-initializes.
 */
using Lornevel.Story;

public class SBV_Frog_Meditating : DefaultStoryBehaviour {

    /// <summary>
    /// Key shared with SBV_Frog_Meditating_Loader, which reads this flag.
    /// </summary>
    public static readonly string WentInBackpack = "WentInBackpack";

    protected override void AfterDialogActions(Lornevel.Story.DialogMessageArgs args) {
		if(args.node == 14)
		{
            ActorManager amg = GameController.Story.ActorMan;
		    Actor frog = amg.FindActorByObjectId(ActorId.ZenFrog);
            frog.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            Actor.State.SetBool(WentInBackpack, true);
            // Queues the flag on the same save request as the backpack addition.
            args.ssr.Add(Actor.State, false);
            Actor.ForceInitialize();
        }
    }
}
