using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Waits for the wasilango as use-icon item and stores that it was received.
/// </summary>
public class SBP_CrosswiseScanner_WaitingForWasilango : DefaultStoryBehaviour {

	private CrosswiseScannerBehaviour _crosswiseScannerBehaviour;

	protected override void DoInit () {
		base.DoInit();
		_crosswiseScannerBehaviour = GetComponent<CrosswiseScannerBehaviour>();
		// Hidden at start; only a picked item shows it.
		_crosswiseScannerBehaviour.ShowWasilango(false);
	}
		
	//store the state: the loader condition of the next behaviour is a state in this behaviour, but we only want to check when game resumes
	protected override void AfterItemPickedActions (StateSaveRequest ssr, ItemPickedParams ipp) {
		_crosswiseScannerBehaviour.ShowWasilango(true);
		// Stored in the actor state so the loader can read it after a reload.
		Actor.State.SetBool(HasWasilangoState, true);
		// The actor state is added to the same save request as the item pick.
		ipp.ssr.Add(Actor.State, false);
		Messenger.Broadcast(HasWasilangoMessage);
	}
		
	//used in next behaviour as load condition
	public static bool HasWasilango {
		get {
			// Looks up the scanner actor each time, so it reads the stored flag from any caller.
			return GameController.Story.ActorMan.FindActorByObjectId(ActorId.CrosswiseScanner).State.GetBool(HasWasilangoState);
		}
	}


	public static readonly string HasWasilangoMessage = "CrosswiseScannerReceivedAWasilango";
	private static readonly string HasWasilangoState = "haswasilango";
}
