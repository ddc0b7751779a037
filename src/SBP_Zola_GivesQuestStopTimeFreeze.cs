/*
 * After Zola's dialog, makes the tablet collectible and adds its state to the dialog's save
 * request.
 */
using Lornevel.Story;

public class SBP_Zola_GivesQuestStopTimeFreeze : DefaultStoryBehaviour
{
    protected override void AfterDialogActions (DialogMessageArgs args)
    {
        base.AfterDialogActions (args);
        
        var tablet = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.TabletZola);
        tablet.State.CurrentBehaviour = "CollectibleItem";

        args.ssr.Add (tablet.State, false);
    }
}
