/*
 * The player piece. While ZPosIsLocked is set, z movement is dropped and only lane changes apply.
 */
using UnityEngine;

public class RRPlayerModel : RRBoardPieceModel {

	public bool ZPosIsLocked {get; set;}

	private float _speed = 5f;
	public float Speed { get {return this._speed; } set { this._speed = value; }}

	public RRPlayerModel(int lane, float zPos) : base(lane, zPos) {

	}

	public override void Move(int xDelta, float zDelta) {
		
		base.Move(xDelta, this.ZPosIsLocked ? 0f : zDelta);
	}
}
