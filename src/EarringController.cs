/*
 * Runs the earring variant of the ring game on top of RingController. Start repeats the base setup
 * with earring texts and picks the ring or the tire, and the tries counter hides life icons. The
 * end handlers record the result in this class's own params before handing over to the common
 * panel. The base Start is not called, so the base class's private params field stays unset, and
 * GameOver and EndReached are overridden for that reason.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lornevel;

public class EarringController : RingController {

	private EarringGameParams _gameParams;
	public Image[] livesTexArray;

	private void StartGame()
	{
		Debug.Log("StartGame");
	}

	public override void Start ()
	{
		// Falls back to a new params object when the scene was opened without earring params, so
		// the end handlers have something to write to.
		_gameParams = MonoSingleton<GameController>.Instance.GetSceneParam() as EarringGameParams;
		if (_gameParams == null){
			_gameParams = new EarringGameParams();
		}
		commonUi.EndGameSceneParams = _gameParams;
		mouseCursorOnRing = false;
		state = MessageBoxStates.START;
		currentSavePoint = 0;
		GameObject savePoint1 = savePoints[currentSavePoint];
		savePoint = savePoint1.transform.position;
		hitSnake = false;
		ringInSavePoint = true;
		movingAllowed = true;
		amountOfTries = 3;
		distanceFromSnake = 0f;
		hintTitleText.text = Lornevel.Loca.TextLocalization.Get("earringgame_start");
		hintBodyText.text = Lornevel.Loca.TextLocalization.Get("earringgame_start2");
		GetClosestRingGuide();
		UpdateAmountOfTries();
		//start button in common UI inactive
		if (!commonUi.inGameByDefault)
		{
			// When the common UI does not start in game, neither the ring nor the tire is
			// activated here.
			return;
		}
		if (_gameParams != null){
			if (_gameParams.IsStoryGame){
				ring.SetActive(true);
			} else {
				tire.SetActive(true);
				ring.SetActive(false);
				// Outside story games the tire takes over the ring reference, so the dragging,
				// guide and snake code move the tire from here on.
				ring = tire;
			}
		} else {
			tire.SetActive(true);
			ring = tire;
		}
	}

	protected override void UpdateAmountOfTries()
	{
		// Hides the icon whose index equals the remaining tries; for example, a first hit takes
		// tries from 3 to 2 and hides icon 2. Values outside 0 to 2 change nothing.
		switch(amountOfTries)
		{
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

	public override void GameOver()
	{
		RemoveMessageBox();
		_gameParams.HasBeenCancelled = false; 
		_gameParams.HasWon = false;
		commonUi.GameOver();
	}

	public override void EndReached ()
	{
		state = MessageBoxStates.END;
		RemoveMessageBox ();
		_gameParams.HasBeenCancelled = false;
		_gameParams.HasWon = true;
		commonUi.GameWon();
	}

	public override void ChangeText(){

		// Start, danger and hit use earring texts, while the other states reuse the shared
		// ring-game keys; the box is shown again once the text is set.
		switch(state)
		{
		case MessageBoxStates.START:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("earringgame_start");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("earringgame_start2");
			SetGreen();
			break;
		case MessageBoxStates.DANGER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("earringgame_danger");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("earringgame_danger2");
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
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("earringgame_hit");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("earringgame_hit2");
			SetOrange();
			break;
		case MessageBoxStates.GAMEOVER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover2");
			SetOrange();
			break;
		default:
			hintTitleText.text = "OOPS!";
			hintBodyText.text = "Sorry, something went wrong.";
			SetOrange();
			break;
		}

		ShowMessageBox();
	}
}
