/*
 * A piece that subscribes to GameTick and moves along z by Speed times deltaTime on every tick.
 * Touching a bad piece broadcasts PlayerDead, then the subclass's crash message if it has one.
 * Destroy must be called to drop the tick listener.
 */
using UnityEngine;

public class RRMovingPieceModel : RRBoardPieceModel {

	private bool _isMovingForward;

	private float _speed = 1f;

	public RRMovingPieceModel(int lane, float zPos, bool movingForward) : base (lane, zPos) {
		this._isMovingForward = movingForward;

		Lornevel.Messenger.AddListener(RiskyRescueMessages.GameTick, this.OnGameTick);
	}

	protected virtual string CrashMessage { get { return string.Empty; } }

	public float Speed { 
		// With base speed 2, GameSpeed 1.05 and moving backward, this returns -2.1, so the piece
		// drifts toward lower z.
		get { return this._speed * RiskyRescueController.Instance.PlayField.GameSpeed * (this._isMovingForward ? 1 : -1); }
		protected set { this._speed = Mathf.Abs(value); }
	}
	public bool IsGood { get; set; }

	protected virtual void OnGameTick() {
		this.Move(0, this.Speed * Time.deltaTime);
	}

	public virtual void CollideWithPlayer() {
		if(this.IsGood == false) {
			Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayerDead);

			if(string.IsNullOrEmpty(this.CrashMessage) == false) {
				Lornevel.Messenger.Broadcast(this.CrashMessage);
			}
		}
	}

	public override void Destroy() {
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.GameTick, this.OnGameTick);
	}
}
