/*
 * Runs one round of the lane game. The constructor puts the player on the starting checkpoint
 * lane, collects checkpoint lanes in travel order and adds the island. After GameStarted, a
 * coroutine on the controller ticks every 0.016 s. Each tick broadcasts GameTick so pieces move.
 * It then clamps the player, recycles pieces out of range, resolves collisions and drowning, and
 * advances the checkpoint target before broadcasting PlayFieldUpdated. PlayerDead respawns the
 * player at the last checkpoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RRPlayfieldController {
	private bool _isTicking;

	private RRPlayerModel _player;

	private List<RRLaneModel> _laneData;

	public int LaneCount {
		get { return this._laneData == null ? 0 : this._laneData.Count; }
	}
	private readonly float _laneLength = 26f;
	public float LaneLength {
		get { return this._laneLength; }
	}
	/// <summary>
	/// A piece is recycled once its centre leaves -10 to 26.5. The player is only clamped to 0 to
	/// LaneLength - 1.
	/// </summary>
	private readonly float _upperZLimit = 26.5f;
	private readonly float _lowerZLimit = -10f;

	private int _lastCheckpoint;
	private int _nextCheckpoint;

	private readonly float _warmUpTime = 30f;
	public float WarmpUpTime { get { return this._warmUpTime / this.GameSpeed; } }

	private readonly List<int> _checkpointLanes = new List<int>();
	/// <summary>
	/// Starting at 1 makes the first target the second entry of the ping-pong sequence, not the
	/// spawn checkpoint.
	/// </summary>
	private int _checkpointsReached = 1;

	private readonly float _speedMultiplyer = 1.05f;
	public float GameSpeed {get; private set; }

	private WaitForSeconds _tickTimer = new WaitForSeconds(0.016f);

	private readonly Dictionary<RRMovingPieceModel, RRMovingPieceView> _movingBoardPieces = new Dictionary<RRMovingPieceModel, RRMovingPieceView>();
	private readonly List<RRMovingPieceModel> _markedForDestruction = new List<RRMovingPieceModel>();

	public RRPlatformModel CurrentPlatform {
		get;
		set;
	}

	public float SurfaceHeight {
		get {
			return this.CurrentPlatform == null ? 0f : this.CurrentPlatform.SurfaceHeight;
		}
	}

	public RRPlayfieldController(List<RRLaneModel> laneData, float islandZOffset) {
		this.GameSpeed = 1f;

		Lornevel.Messenger.AddListener(RiskyRescueMessages.GameStarted, this.OnGameStarted);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerDead, this.OnPlayerDead);

		// The spawn lane is the first lane in the travel direction; the island goes to the
		// opposite end.
		this._lastCheckpoint = RiskyRescueController.Instance.IsLeftToRight ? 0 : laneData.Count - 1;

		// RespawnPlayer reads _lastCheckpoint, so that is set first. CreateLanes must fill the
		// checkpoint list before the next checkpoint is picked below, and at least one lane must
		// be a checkpoint.
		this.CreatePlayer();
		this.CreateLanes(laneData);
		this.CreateIsland(islandZOffset);

		this._nextCheckpoint = this._checkpointLanes[this.GetPingPongIndex()];
	}

	public void OnGameStarted() {
		RiskyRescueController.Instance.StartCoroutine(this.DoTick());
	}

	public RRLaneModel GetLaneData(int index) {
		return _laneData[index];
	}

	private void CreatePlayer() {
		this._player = RRBoardPieceFactory.CreateBoardPiece(RRBoardPieceName.Player) as RRPlayerModel;
		this.RespawnPlayer();

		Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayerCreated, this._player);
	}

	private void CreateLanes(List<RRLaneModel> laneData) {
		this._laneData = laneData;

		if (RiskyRescueController.Instance.IsLeftToRight) {
			for (int i = 0; i < this._laneData.Count; i++) {
				if (this._laneData[i].IsCheckPoint) {
					this._checkpointLanes.Add(i);
				}
			}
		} else {
			for (int i = this._laneData.Count - 1; i >= 0; i--) {
				if (this._laneData[i].IsCheckPoint) {
					this._checkpointLanes.Add(i);
				}
			}
		}
	}

	private void CreateIsland(float islandZOffset) {
		int islandLane = RiskyRescueController.Instance.IsLeftToRight ? this.LaneCount - 1 : 0;

		// With islandZOffset 0 the island is centred at 26 / 2 - 1 = 12.
		RRIslandModel island = new RRIslandModel(islandLane, this._laneLength / 2f - 1f + islandZOffset);
		this.RegisterMovingBoardPiece(island, null);
	}

	private void RespawnPlayer() {
		// (26 - 1) / 2 = 12.5, the middle of the clamped z range 0 to 25.
		this._player.SetPosition(this._lastCheckpoint, (this.LaneLength - 1f) / 2f);
	}

	private void OnPlayerDead() {
		this.RespawnPlayer();
		Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayFieldUpdated);
	}

	public void MovePlayer(int laneDelta, float zDelta) {
		this._player.Move(laneDelta, zDelta);
	}

	private IEnumerator DoTick() {
		this._isTicking = true;
		while(this._isTicking) {
			Lornevel.Messenger.Broadcast(RiskyRescueMessages.GameTick);

			this.EvaluatePlayfield();

			Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayFieldUpdated);

			yield return this._tickTimer;
		}
	}

	private void EvaluatePlayfield() {
		int playerLane = Mathf.Clamp(this._player.Lane, 0, this.LaneCount - 1);
		float playerZPos = Mathf.Clamp(this._player.ZPos, 0, this.LaneLength - 1);
		this._player.SetPosition(playerLane, playerZPos);

		if(this._movingBoardPieces.Count == 0) {
			return;
		}

		this._markedForDestruction.Clear();
		bool metCollision = false;
		// Removal waits for the loop below because the dictionary cannot change while it is being
		// enumerated.
		foreach(var moving in this._movingBoardPieces) {
			if(moving.Key.ZPos > this._upperZLimit || moving.Key.ZPos < this._lowerZLimit) {
				moving.Value.Recycle();
				this._markedForDestruction.Add(moving.Key);
			} else if(moving.Key.Lane == this._player.Lane && this._player.ZPos > moving.Key.LowerBound && this._player.ZPos < moving.Key.UpperBound) {
				moving.Key.CollideWithPlayer();
				metCollision = true;
			}
		}

		for(int i = 0, length = this._markedForDestruction.Count; i < length; i++) {
			this._movingBoardPieces.Remove(this._markedForDestruction[i]);
			this._markedForDestruction[i].Destroy();
		}

		// A bad lane kills only when no piece was touched this tick; a good piece such as the
		// island counts.
		if(!metCollision && this._laneData[this._player.Lane].IsGood == false) {
			Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayerDead);
			Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayerDrowned);
		}

		if(this._player.Lane == this._nextCheckpoint) {
			Lornevel.Messenger.Broadcast(RiskyRescueMessages.CheckpointReached);

			this._checkpointsReached++;
			// Each checkpoint multiplies speed by 1.05, so three checkpoints give about 1.158.
			this.GameSpeed *= this._speedMultiplyer;

			this._nextCheckpoint = this._checkpointLanes[this.GetPingPongIndex()];

			this._lastCheckpoint = this._player.Lane;
		}
	}

	private void IncreaseGameSpeed(float delta) {
		this.GameSpeed += delta;
	}

	public void RegisterMovingBoardPiece(RRMovingPieceModel model, RRMovingPieceView view) {
		this._movingBoardPieces.Add(model, view);
	}



	private int GetPingPongIndex() {
		return this.GetPingPongIndex(this._checkpointLanes.Count, this._checkpointsReached);
	}

	// http://answers.unity.com/answers/1007314/view.html
	private int GetPingPongIndex(int itemCount, int step) {
		// Walks indices forward and back without repeating the ends, in a cycle of 2 * itemCount -
		// 2 for two or more items. With 3 items, steps 0 to 4 give 0, 1, 2, 1, 0; with 1 item the
		// result is always 0.
		int length = Mathf.Max(itemCount - 2, 0) + itemCount;

		int currentStepIndex = step % length;
		int ff = currentStepIndex / itemCount + currentStepIndex % itemCount * (currentStepIndex / itemCount);

		int swap1 = Mathf.Min(itemCount - 1, currentStepIndex);
		int swap2 = swap1 - ff;

		return swap2;
	}

	public void Destroy() {
		// Clearing the flag ends the tick loop after its current wait.
		this._isTicking = false;

		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.GameStarted, this.OnGameStarted);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerDead, this.OnPlayerDead);
	}
}
