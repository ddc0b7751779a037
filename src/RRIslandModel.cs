/*
 * A stationary, always-good piece of length 10 that spares the player on bad lanes.
 */
using UnityEngine;

[System.Serializable]
public class RRIslandModel : RRMovingPieceModel {

	private readonly float _islandLength = 10f;

	public RRIslandModel(int lane, float zPos) : base(lane, zPos, false) {
		this.Speed = 0f;
		this.IsGood = true;
		this.Length = this._islandLength;
	}
}
