using UnityEngine;

/// <summary>
/// Short, always-deadly hazard with no crash message, so only the generic death is sent.
/// </summary>
public class RRToxicWasteModel : RRMovingPieceModel {
	private readonly float _toxicWasteSpeed = 1f;
	private readonly float _toxicWasteLength = 0.9f;

	public RRToxicWasteModel(int lane, float zPos, bool movingForward) : base(lane, zPos, movingForward) {
		this.Speed = this._toxicWasteSpeed;
		this.Length = this._toxicWasteLength;

		this.IsGood = false;
	}
}
