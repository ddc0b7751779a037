/*
 * Each trinket the player uses on the deposit spot is taken out of the backpack and moved, with no
 * behaviour, to its own "<id>Spawn" point in the AquarieAbyss scene. The spot keeps a running
 * count in its saved "trinketsgiven" number, which Start reads back. The fifth deposit
 * reinitializes the Polpo actor and flashes the player camera.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_TrinketDepositSpot_CanDeposit : DefaultStoryBehaviour {
	private int _nrOfGivenTrinkets;

	protected override void AfterItemPickedActions (StateSaveRequest ssr, ItemPickedParams ipp) {
		base.AfterItemPickedActions (ssr, ipp);
		_nrOfGivenTrinkets++;

		Actor trinket = ipp.pickedItem;
		string trinketId = trinket.Id;
		GameController.Story.BackPack.Remove (trinketId, ssr);
		trinket.State.CurrentBehaviour = string.Empty;
		trinket.State.CurrentScene = GlobalNames.AquarieAbyss;
		trinket.State.SpawnPoint = trinketId + "Spawn";
		ssr.Add (trinket.State, false);
		trinket.ForceInitialize ();
		Actor.State.SetNumber ("trinketsgiven", _nrOfGivenTrinkets);
		ssr.Add (Actor.State, false);

		// The test is for exactly 5, so this step runs once, and the loader drops this behaviour
		// once the saved count reaches 5.
		if (_nrOfGivenTrinkets == 5) {
			GameController.Story.ActorMan.FindActorByObjectId (ActorId.Polpo).ForceInitialize ();
			GameController.Instance.PlayerCamera.GetComponent<PhotoFlashEffect>().Flash();
		}
	}

	private void Start () {
		_nrOfGivenTrinkets = (int)Actor.State.GetNumber("trinketsgiven");
	}
}
