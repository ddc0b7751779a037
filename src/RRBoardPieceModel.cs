/// <summary>
/// Holds a piece's lane index and its centre position along the lane, with a length that sets
/// bounds around that centre; subclasses override movement and teardown.
/// </summary>
public class RRBoardPieceModel {
	public int Lane { get; private set; }
	public float ZPos { get; private set; }

	public float Length { get; protected set; }
	/// <summary>
	/// With ZPos 4 and Length 3 the piece spans 2.5 to 5.5.
	/// </summary>
	public float UpperBound { get { return ZPos + Length / 2f; } }
	public float LowerBound { get { return ZPos - Length / 2f; } }

	public RRBoardPieceModel(int lane, float zPos) {
		this.SetPosition(lane, zPos);
	}

	public virtual void Move(int xDelta, float zDelta) {
		this.Lane += xDelta;
		this.ZPos += zDelta; 
	}

	public void SetPosition(int lane, float zPos) {
		this.Lane = lane;
		this.ZPos = zPos;
	}

	public virtual void Destroy() {

	}
}
