using UnityEngine;

/// <summary>
/// Beach hazard that always kills on contact and plays the crash sound.
/// </summary>
public class RRPuffinModel : RRMovingPieceModel {
	private readonly float _puffinSpeed = 1.25f;
	private readonly float _puffinLength = 3.53f;

	public RRPuffinModel(int lane, float zPos, bool movingForward) : base(lane, zPos, movingForward) {
		this.Speed = this._puffinSpeed;
		this.IsGood = false;
		this.Length = this._puffinLength;
	}

	protected override string CrashMessage { get { return RiskyRescueMessages.PlayerCrashed;  } }
}
