/*
 * Extends the default dialog handling for Elov. A dialog ending at node 19 assigns
 * FollowSongLines, marks act 1 finished and triggers a pressed-button action, all on the dialog's
 * save request. A loader check is then registered as a callback on that same request.
 */
using Lornevel;
using Lornevel.Story;


public class SBP_Elov_Gatekeeper : DefaultStoryBehaviour
{
    static readonly int GateKeeperEndNode = 19;

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        base.AfterDialogActions(args);

        if (args.node != GateKeeperEndNode)
            return;

        GameController.Story.QuestMan.AssignQuest(QuestId.PA1_FollowSongLines, args.ssr);
        GameController.Story.SetActFinished(1, args.ssr);
        Actions.PressedButtonAction("planetapie1");

        args.ssr.AddCallback(
                r =>
                {
                    Actor.ForceLoaderCheck();
                }
        );
    }
}
