/*
 * Witch behaviour that activates the QA3_HeksHellehemels timelock after a dialog ends on node 39
 * or node 40.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_HeksHellehemels_Gatekeeper : DefaultStoryBehaviour
{
    private static readonly int TimelockMessageNode1 = 39;
    private static readonly int TimelockMessageNode2 = 40;

    protected override void AfterDialogActions( DialogMessageArgs args )
    {
        if( args.node == TimelockMessageNode1 || args.node == TimelockMessageNode2 )
        {
            MonoSingleton< TimelockManager >.Instance.ActivateTimelock( TimeLockId.QA3_HeksHellehemels );
        }
    }
}
