/*
 * Scene-level controller that exposes itself through a static Instance. It builds the
 * RRPlayfieldController from the scene parameters, or else from a copy of defaultParams, or else
 * from a fresh instance. Checkpoint messages update the score, the rope and a story win. Death
 * messages update the lives. Both a win and a loss broadcast GameEnded and pass the result to the
 * common panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class RiskyRescueController : MonoBehaviour {

	public CommonPanelController commonUI;
	public List<GameObject> liveVisuals;
	public UnityEngine.UI.Text scoreText;
	public GameObject touchButtonContainer;
	public RiskyRescueRope rope;

	private static RiskyRescueController _instance;
	public static RiskyRescueController Instance {
		get { return _instance; }
	}
	public RRPlayfieldController PlayField {
		get; private set;
	}

	private RiskyRescueParams _gameParams;
	public RiskyRescueParams defaultParams;
	public bool IsLeftToRight {
		get {return this._gameParams == null ? true : this._gameParams.LeftToRight;}
	}

	private void Awake(){
		touchButtonContainer.gameObject.SetActive(Application.isMobilePlatform);

		// Pieces and the playfield reach the controller through Instance, so it is assigned here
		// before StartGame builds them.
		RiskyRescueController._instance = this;
	}

	private void StartGame() {
		this._gameParams = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as RiskyRescueParams;

		if(this._gameParams == null) {
			// The defaults asset is copied with Instantiate so that score and lives changes go to
			// the copy, not the asset.
			this._gameParams = this.defaultParams != null ? Instantiate(this.defaultParams) : ScriptableObject.CreateInstance<RiskyRescueParams>();
		}
	
		this.commonUI.EndGameSceneParams = this._gameParams;
		// The playfield subscribes to GameStarted in its constructor, so it must exist before the
		// broadcast below for its tick loop to start.
		this.PlayField = new RRPlayfieldController(this._gameParams.LaneData, this._gameParams.IslandZOffset);

		Lornevel.Messenger.Broadcast(RiskyRescueMessages.GameStarted);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.CheckpointReached, this.OnCheckpointReached);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerDead, this.OnPlayerDied);

		this.scoreText.text = this._gameParams.Score.ToString();
	}

	private void OnCheckpointReached() {
		this._gameParams.Score++;
		this.scoreText.text = this._gameParams.Score.ToString();

		if(this._gameParams.ReachedIsland && !this.rope.gameObject.activeSelf) {
			this.rope.gameObject.SetActive(true);
		}

		// A win by score happens only in story mode.
		if(this._gameParams.IsStory && this._gameParams.Score >= this._gameParams.ScoreToReach) {
			this.GameWon();
		}
	}

	private void OnPlayerDied() {
		if(this._gameParams.Lives > 0) {
			// Icons are hidden from the top: with 3 lives, the third entry goes first. The count
			// check avoids indexing past the list.
			if(this.liveVisuals != null && this.liveVisuals.Count >= this._gameParams.Lives) {
				this.liveVisuals[this._gameParams.Lives - 1].SetActive(false);
			}

			this._gameParams.Lives--;

			if(this._gameParams.Lives <= 0) {
				this.GameOver();
			}
		}
	}

	private void EndGame() {
		Lornevel.Messenger.Broadcast(RiskyRescueMessages.GameEnded);
	}

	public void GameOver() {
		this.EndGame();

		this._gameParams.HasWon = false;
		this.commonUI.SendMessage("GameOver");
	}

	public void GameWon() {
		this.EndGame();

		this._gameParams.HasWon = true;
		this.commonUI.SendMessage("GameWon");
	}

	private void OnDestroy() {
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.CheckpointReached, this.OnCheckpointReached);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerDead, this.OnPlayerDied);

		if(this.PlayField != null) {
			this.PlayField.Destroy();
		}

		RiskyRescueController._instance = null;
	}
}
