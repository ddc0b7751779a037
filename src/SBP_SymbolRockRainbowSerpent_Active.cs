/*
 * Highlights the Rainbow Serpent symbol rock. On click, it saves a persistent flag on its actor
 * state and broadcasts SymbolClickedMessage. SymbolHasBeenClicked reads that flag back for other
 * code.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockRainbowSerpent_Active : StoryBehaviour
{
    public static bool SymbolHasBeenClicked
    {
        get
        {
            Actor symbol = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockRainbowSerpent);
            if (symbol != null)
            {
                return symbol.State.GetBool(symbolClickedState);
            }
            // If the actor is not registered, the rock counts as not yet clicked.
            return false;
        }
    }

    public static readonly string SymbolClickedMessage = "SymbolRockRainbowSerpent has been clicked";

    private static readonly string symbolClickedState = "symbolclicked";

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        // The flag is set and saved before the broadcast, so listeners already see it as true.
        Actor.State.SetBool(symbolClickedState, true);
        ssr.Add(Actor.State);
        ssr.Execute();

        Messenger.Broadcast(SymbolClickedMessage);

        Actor.ForceInitialize();
    }
}
