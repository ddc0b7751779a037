/*
 * After Jimmy's selling dialog ends with a purchase, the chewing gum machine actor gets an empty
 * scene and spawn. Its state is queued in the dialog's save request, and the actor is forced to
 * reinitialise.
 */
using Lornevel.Story;

public class SBP_Jimmy_SellingChewingGumMachine : SellingStoryBehaviour {

    protected override void AfterDialog(DialogMessageArgs args, bool isPurchasing) {
        base.AfterDialog(args, isPurchasing);
        if(isPurchasing) {
            var candy = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.DreamMachineChewingGumMachine);
            candy.State.CurrentScene = string.Empty;
            candy.State.SpawnPoint = string.Empty;
            args.ssr.Add(candy.State);
            candy.ForceInitialize();
        }
    }
}
