using UnityEngine;

/// <summary>
/// Harmless drifting platform the player rides across water.
/// </summary>
public class RRSurfboardModel : RRPlatformModel {

	private readonly float _surfboardSpeed = 1f;
	private readonly float _surfboardLength = 3.5f;

	public RRSurfboardModel(int lane, float zPos, bool movingForward) : base(lane, zPos, movingForward) {
		this.Speed = this._surfboardSpeed;
		this.IsGood = true;
		this.Length = this._surfboardLength;
	}
}
