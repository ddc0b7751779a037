using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows or hides the hamster ship's boat and reports itself as a scene loadable. The object
/// registers with the GameController singleton on init and sets visibility at once. It reports
/// loaded only after the visibility has been applied.
/// </summary>
public class SBV_ShipHamster_Boat : StoryBehaviour, ISceneLoadable {
	private bool isInitialized;

	public bool IsLoadableLoaded {
		get {
			return isInitialized;
		}
	}

	public bool UnregisterWhenFinished {
		get {
			return true;
		}
	}

	protected override void DoInit() {
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);
		SetBoat();
	}

	private void SetBoat() {
		ShipHamsterBoat boat = GetComponent<ShipHamsterBoat>();
		// always visible in Corridor
		bool isVisible = true;
		// only visible in VernieSwamp when Act > 1
		if (SceneManager.GetActiveScene().name == GlobalNames.VernieSwamp) {
			// Worked example: in act 1 the boat is hidden in VernieSwamp; in act 2 or later it is
			// shown.
			isVisible = GameController.Story.CurrentAct > 1;
		}

		boat.ShowBoat(isVisible);

		// Set last, so IsLoadableLoaded turns true only after ShowBoat has run.
		isInitialized = true;
	}
}
