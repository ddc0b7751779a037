/*
 * Runs a runner minigame in STORY or ARCADIA mode, setting the player and level running or stopped
 * each frame from a static state. Awake resets that state and subscribes sound callbacks to named
 * messages, which OnDestroy removes again. StartGame loads the scene parameters and switches to
 * PLAYING. In STORY mode, lives and pickups decide the loss or win and the next scene; in ARCADIA
 * mode, the pickup count becomes the score once lives run out. Each pickup also raises the level
 * speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Networking;

public class StraatjeController : MonoBehaviour {
	public enum GameMode {
		STORY,
		ARCADIA
	}

	public enum GameType {
		ONEINDIGEOMWEG,
		VLAMMENDEVUURPROEF
	}

	public enum GameStates {
		START,
		PLAYING,
		WON,
		GAMEOVER
	}

	/// <summary>
	/// Static, so it is shared by every instance and outlives scene loads, which is why Awake
	/// resets it.
	/// </summary>
	public static GameStates state = GameStates.START;


	public GameMode mode = GameMode.STORY;

	public CommonPanelController commonUI;

	public PlayerBehaviourScript player;
	public LevelBehaviour level;

	public float speedUpRate = 0.1f;

	[Header("Story")]
	[Space(10)]
	public Image[] livesTexArray;
	public RectTransform starTex;
	public RectTransform pickupTexture;

	[Header("Arcadia")]
	[Space(10)]
	public Text scoreLabel;


	[Header("Audio")]
	[Space(10)]
	public AudioClip footSound;
	public AudioClip landingSound;
	public AudioClip pickUpSound;
	public AudioClip hitSound;
	AudioSource effectSource;

	private StraatjeParams _gameParams;

	private float baseSpeed = 4;

	void Awake() {
		state = GameStates.START;

		effectSource = gameObject.AddComponent<AudioSource>();
		Messenger.AddListener("OnFootDown", OnFootDown);
		Messenger.AddListener("OnJumpLanding", OnJump);
		Messenger.AddListener("PickUpSound", OnPickUp);
		Messenger.AddListener("HittedObstacle", OnHitObstacle);
	}

	void StartGame() {
		// Falls back to a fresh default asset when the scene parameter is missing or of another
		// type, so later writes to _gameParams have a target.
		_gameParams = MonoSingleton<GameController>.Instance.GetSceneParam() as StraatjeParams;
		if (_gameParams == null) {
			_gameParams = ScriptableObject.CreateInstance<StraatjeParams>();
		}

		commonUI.EndGameSceneParams = _gameParams;

		state = GameStates.PLAYING;

		if (mode == GameMode.ARCADIA) {
			player.lives = 1;
		}

		baseSpeed = level.Speed;
	}

	void OnDestroy() {
		Messenger.RemoveListener("OnFootDown", OnFootDown);
		Messenger.RemoveListener("OnJumpLanding", OnJump);
		Messenger.RemoveListener("PickUpSound", OnPickUp);
		Messenger.RemoveListener("HittedObstacle", OnHitObstacle);
	}

	void Update () {
		switch (state) {
			case GameStates.PLAYING:
				player.startRunning = true;
				level.startRunning = true;

				if (mode == GameMode.STORY) {
					UpdateStoryGame();
				}
				else {
					UpdateArcadiaGame();
				}
				break;
			case GameStates.START:
				player.startRunning = false;
				level.startRunning = false;
				break;
			case GameStates.WON:
				player.StopRunning();
				level.startRunning = false;
				break;
			case GameStates.GAMEOVER:
				player.StopRunning();
				level.startRunning = false;
				break;
			default:
				break;
		}

		
	}

	void UpdateStoryGame () {
		// Lives icons are hidden by index as lives drop: 2 lives hides icon 2, 1 hides icon 1, and
		// 0 hides icon 0 and ends the game.
		switch(player.lives) {
			case 0:
				livesTexArray[0].enabled = false;
				state = GameStates.GAMEOVER;
				player.StopRunning();
				commonUI.SendMessage("GameOver");
				if (_gameParams != null && !string.IsNullOrEmpty(_gameParams.FailScene)) {
					MonoSingleton<GameController>.Instance.ChangeNextScene(_gameParams.FailScene, _gameParams.FailSpawn);
				}
				_gameParams.HasWon = false;
				break;
			case 1:
				livesTexArray[1].enabled = false;
				break;
			case 2:
				livesTexArray[2].enabled = false;
				break;
			default:
				break;
		}


		// Checked after the lives switch, so if the goal is reached in the same frame that lives
		// reach 0, the state ends as WON.
		if (player.currentAmountOfpickups >= player.pickupGoal) {
			state = GameStates.WON;
			player.StopRunning();
			commonUI.SendMessage("GameWon");
			if (_gameParams != null && !string.IsNullOrEmpty(_gameParams.SuccesScene)) {
				MonoSingleton<GameController>.Instance.ChangeNextScene(_gameParams.SuccesScene, _gameParams.SuccesSpawn);
			}
			_gameParams.HasWon = true;
		}

		// The star fills in proportion to pickups collected: 3 of 10 pickups gives 30% of the
		// pickup texture's height, at its full width.
		starTex.sizeDelta = new Vector2(pickupTexture.sizeDelta.x,(float) player.currentAmountOfpickups/(float) player.pickupGoal * pickupTexture.sizeDelta.y);
	}

	void UpdateArcadiaGame () {
		scoreLabel.text = player.currentAmountOfpickups.ToString();

		if (player.lives == 0) {
			state = GameStates.GAMEOVER;
			player.StopRunning();
			// ARCADIA mode records the pickup total as the score and marks the game as won.
			// Because the state is now GAMEOVER, this branch does not run again on later frames.
			_gameParams.ReportToAPI = true;
			_gameParams.Score = player.currentAmountOfpickups;
			_gameParams.HasWon = true;
			StartCoroutine(DelayedGameOver());
		}
	}

	IEnumerator DelayedGameOver() {
		yield return new WaitForSeconds(1);
		commonUI.GameOver();
	}

	void OnFootDown() {
		effectSource.PlayOneShot (footSound);
	}

	void OnJump() {
		effectSource.PlayOneShot (landingSound);
	}

	void OnPickUp() {
		// Speed is computed from the total each time rather than added to the previous speed; for
		// example, base 4, rate 0.1 and 5 pickups gives 4.5.
		level.Speed = baseSpeed + speedUpRate * player.currentAmountOfpickups;
		effectSource.PlayOneShot (pickUpSound);
	}

	void OnHitObstacle() {
		effectSource.PlayOneShot (hitSound);
	}
}
