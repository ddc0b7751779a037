/*
 * Marks the time-machine symbol rock as clicked. The click stores a symbolclicked flag in the
 * actor's state, saves it, broadcasts SymbolClickedMessage and reinitializes the actor. Unlike the
 * origin rock, it completes no quest condition. SymbolHasBeenClicked reads the flag back, treating
 * a missing actor as false.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockTimeTravelMachine_StartAct4 : StoryBehaviour
{
	public static readonly string SymbolClickedMessage = "SymbolRockTimeTravelMachine has been clicked";
		
	private static readonly string symbolClickedState = "symbolclicked";
		
	public static bool SymbolHasBeenClicked
	{
		get
		{
			var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockTimeTravelMachine);
			return actor != null ? actor.State.GetBool(symbolClickedState) : false;
		}
	}
	
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}
	
	protected override void OnClickInRange()
	{
		var ssr = new StateSaveRequest();
		Actor.State.SetBool(symbolClickedState, true);
		ssr.Add(Actor.State, false);
		ssr.Execute();
		Messenger.Broadcast(SymbolClickedMessage);
		Actor.ForceInitialize();
	}
}
