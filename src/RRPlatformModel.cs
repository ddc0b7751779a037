/*
 * A moving piece that carries the player: on contact it shifts the player by its own per-frame
 * step, records itself as the current platform, then runs the base hazard check.
 */
using UnityEngine;

public class RRPlatformModel : RRMovingPieceModel {
	protected float _surfaceHeight;
	public float SurfaceHeight {
		get { return this._surfaceHeight; }
		protected set { this._surfaceHeight = value; }
	}

	public RRPlatformModel(int lane, float zPos, bool movingForward) : base (lane, zPos, movingForward) {
		
	}

	public override void CollideWithPlayer() {
		RiskyRescueController.Instance.PlayField.MovePlayer(0, this.Speed * Time.deltaTime);
		RiskyRescueController.Instance.PlayField.CurrentPlatform = this;

		base.CollideWithPlayer();
	}
}
