/*
 * Highlights the active symbol rock. A click in range saves a clicked flag, broadcasts
 * SymbolClickedMessage, marks act 3 finished on the same save request, runs the planetapie3 button
 * action, executes the save and forces the actor to initialize. SymbolHasBeenClicked reads the
 * saved flag.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockJismondi_Active : StoryBehaviour {
    public static readonly string SymbolClickedMessage = "SymbolJismondiEntrance has been clicked";
    private static readonly string symbolClickedState  = "symbolclicked";

    public static bool SymbolHasBeenClicked {
        get {
            Lornevel.Story.Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockJismondi);
            // A missing actor or state gives false instead of throwing.
            return actor == null || actor.State == null ? false : actor.State.GetBool(symbolClickedState);
        }
    }

    protected override void DoInit() {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange() {
        ActorState actorState = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockJismondi).State;
        StateSaveRequest ssr = new StateSaveRequest();
        actorState.SetBool(symbolClickedState, true);
        ssr.Add(actorState, false);

        Messenger.Broadcast(SymbolClickedMessage);
        GameController.Story.SetActFinished(3, ssr);
        Actions.PressedButtonAction("planetapie3");
        ssr.Execute();

        Actor.ForceInitialize();
    }
}
