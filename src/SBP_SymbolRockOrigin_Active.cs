/*
 * Turns a click on the highlighted origin symbol rock into saved story progress. The click sets a
 * symbolclicked flag in the actor's state and completes the song-lines and find-entrance quest
 * conditions, all saved in one request. It then broadcasts SymbolClickedMessage and reinitializes
 * the actor. SymbolHasBeenClicked reads the flag back.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockOrigin_Active : StoryBehaviour
{
	public static readonly string SymbolClickedMessage = "SymbolRockOrigin has been clicked";
		
	private static readonly string symbolClickedState = "symbolclicked";
		
	public static bool SymbolHasBeenClicked
	{
		get
		{
			var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SymbolRockOrigin);
			// A missing actor counts as not clicked.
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
		var qm = GameController.Story.QuestMan;
		qm.CompleteCondition(QuestId.PA1_FollowSongLines, QuestConditions.PA1_FollowSongLines.FollowedSongLines, ssr);
		qm.CompleteCondition(QuestId.PA4_FindEntranceOrigin, QuestConditions.PA4_FindEntranceOrigin.Found, ssr);
		ssr.Execute();
		Messenger.Broadcast(SymbolClickedMessage);
		Actor.ForceInitialize();
	}
}
