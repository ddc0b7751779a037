/*
 * Game-specific layer over RingController. Start reads EarringGameParams from the scene or builds
 * new ones, resets to the first save point with three tries, and shows the start hint. When the
 * panel starts in-game, story games use the ring and other games swap in the tire. It also hides a
 * life icon for each try lost, reports wins and losses to the common panel, and maps each message
 * box state to localized texts and a colour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TelepolserController : RingController {
	private EarringGameParams _gameParams;
	
	public UnityEngine.UI.Image[] livesTexArray;

	public override void Start() {
		_gameParams  = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as EarringGameParams;

		if(_gameParams == null) {
			_gameParams = new EarringGameParams();
		}

		commonUi.EndGameSceneParams = _gameParams;
			mouseCursorOnRing = false;
			state = MessageBoxStates.START;
			currentSavePoint = 0; // always start at 0
			GameObject savePoint = savePoints[currentSavePoint];
			this.savePoint = savePoint.transform.position; // always start at the first save point
			hitSnake = false;
			ringInSavePoint = true; // always start in a save point
			movingAllowed = true;
			amountOfTries = 3;
			distanceFromSnake = 0; // snake will always be far away at the start 

			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("telepolser_start");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("telepolser_start2");

			GetClosestRingGuide();
			UpdateAmountOfTries ();
		if(!commonUi.inGameByDefault) {
			return;
		}

		if(_gameParams != null) {
			if(_gameParams.IsStoryGame) {
				ring.SetActive (true);
			} else {
				tire.SetActive (true);
				ring.SetActive (false);
				// From here on, the ring field refers to the tire object.
				ring = tire;
			}
		} else {
			tire.SetActive (true);
			ring = tire;
		}
		
	}
	// removes 1 icon per hit
	protected override void UpdateAmountOfTries() {
		// amountOfTries counts down from 3: at 2 the third icon is hidden and at 0 the first; 3 or
		// any other value changes nothing.
		switch(amountOfTries) {
		case 0:
			livesTexArray[0].enabled = false;
			break;
		case 1:
			livesTexArray[1].enabled = false;
			break;
		case 2:
			livesTexArray[2].enabled = false;
			break;
		}
	}

	public override void GameOver() {
		RemoveMessageBox();

		// Both flags are set before the panel call, so the panel sees the final result.
		_gameParams.HasBeenCancelled = false;
		_gameParams.HasWon = false;
		commonUi.GameOver();
	}

	public override void EndReached() {
		// END is set before the box is removed; ChangeText maps END to the win texts.
		state = MessageBoxStates.END;

		RemoveMessageBox();

		_gameParams.HasBeenCancelled = false;
		_gameParams.HasWon = true;
		commonUi.GameWon ();
	}
	
	public override void ChangeText(){
		switch (state) {
		case MessageBoxStates.START:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("telepolser_start");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("telepolser_start2");
			SetGreen();
			break;
		case MessageBoxStates.DANGER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("telepolser_danger");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("telepolser_danger2");
			SetOrange();
			break;
		case MessageBoxStates.SECURE:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure2");
			SetGreen();
			break;
		case MessageBoxStates.END:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_win");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_win2");
			SetGreen();
			break;
		case MessageBoxStates.HIT:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("telepolser_hit");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("telepolser_hit2");
			SetOrange();
			break;
		case MessageBoxStates.GAMEOVER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover2");
			SetOrange ();
			break;
		// Any other state shows a fixed, unlocalized error text.
		default:
			hintTitleText.text = "OOPS!";
			hintBodyText.text = "Sorry, something went wrong.";
			SetOrange();
			break;

		}
		// Every branch, including the fallback, ends by showing the box.
		ShowMessageBox();
	}
}
