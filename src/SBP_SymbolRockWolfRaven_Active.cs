/*
 * Same click-to-flag behaviour as the Rainbow Serpent rock, for the Wolf Raven rock. Its message
 * and flag also drive SBP_Zola_AtMetsaShrine_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockWolfRaven_Active : StoryBehaviour
{
    public static bool SymbolHasBeenClicked
    {
        get
        {
            Actor symbol = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockWolfRaven);
            if (symbol != null)
            {
                return symbol.State.GetBool(symbolClickedState);
            }
            return false;
        }
    }

    public static readonly string SymbolClickedMessage = "SymbolRockWolfRaven has been clicked";

    /// <summary>
    /// Uses the same key as the Rainbow Serpent rock, but it is stored on a different actor's
    /// state, so the two flags do not collide.
    /// </summary>
    private static readonly string symbolClickedState = "symbolclicked";

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        Actor.State.SetBool(symbolClickedState, true);
        ssr.Add(Actor.State);
        ssr.Execute();

        Messenger.Broadcast(SymbolClickedMessage);

        Actor.ForceInitialize();
    }
}
