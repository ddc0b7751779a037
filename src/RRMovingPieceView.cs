/*
 * Places a moving piece's view from its model whenever the playfield updates.
 */
using UnityEngine;
using Lornevel;

public class RRMovingPieceView : MonoBehaviour
{
	public RRMovingPieceModel Model
    {
        get;
        private set;
    }

	private Vector3 _position;
	private float _centerOffset;

    public void SetModel(RRMovingPieceModel model)
    {
        this.Model = model;
        this.OnModelSet();
    }

    protected virtual void OnModelSet()
    {
        SetCenterOffset();
        // The playfield listener is only added here, so Reposition never runs before a model
        // exists.
        Messenger.AddListener(RiskyRescueMessages.PlayFieldUpdated, Reposition);
    }
	protected void SetCenterOffset()
	{
		_centerOffset = RRPlayfieldView.LaneWidth / 2.0f;
	}

	public void Reposition()
	{
		// Lane 2 gives x = 2 × 2.25 + 1.125 = 5.625; z gets the same half-lane shift.
		_position.x = this.Model.Lane * RRPlayfieldView.LaneWidth + _centerOffset;
		_position.z = this.Model.ZPos + _centerOffset;
		transform.position = _position;
        // Pieces with zero or negative speed are turned 180 degrees about y.
        transform.rotation = Quaternion.Euler(Vector3.up * (this.Model.Speed > 0 ? 0 : 180));
    }

	protected virtual void OnDestroy()
	{
		Messenger.RemoveListener(RiskyRescueMessages.PlayFieldUpdated, Reposition);
	}
}
