/*
 * Draws a sagging rope between two transforms with a LineRenderer. Each point is sampled from a
 * quadratic Bézier curve whose control point sits half a unit below the midpoint of the ends. In
 * LateUpdate the control point follows that target with SmoothDamp, so the sag lags behind moving
 * ends and then settles.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class RiskyRescueRope : MonoBehaviour {
	private const float AmountOfHanging = 0.5f;
	private const float SmoothTime = 0.05f;

	public Transform startNodeRope;
	public Transform endNodeRope;

	private LineRenderer _lineRenderer;

	private Vector3 _middlePosition;
	private Vector3 _middleVelocity;

	private void Awake () {
		this._lineRenderer = this.GetComponent<LineRenderer>();
		this._middlePosition = this.GetMiddle();

		this.UpdateRopePositions();
	}

	private void LateUpdate () {
		Vector3 middlePosition = this.GetMiddle();
		// The smoothing time grows with rope length: ends 10 units apart give 0.5 s.
		float smootTime = SmoothTime * (this.endNodeRope.position - this.startNodeRope.position).magnitude;
		this._middlePosition = Vector3.SmoothDamp(
			 this._middlePosition, middlePosition, ref this._middleVelocity, smootTime
		);

		this.UpdateRopePositions();
	}

	private void UpdateRopePositions() {
		int amountOfNodes = this._lineRenderer.positionCount;
		Vector3 start = this.startNodeRope.position;
		Vector3 end = this.endNodeRope.position;

		for(int i = 0; i < amountOfNodes; i++) {
			// t runs evenly from 0 to 1, so 5 points take 0, 0.25, 0.5, 0.75 and 1, and the ends
			// land on the nodes.
			float t = i / (float)(amountOfNodes - 1);
			this._lineRenderer.SetPosition(i, GetPoint(start, this._middlePosition, end, t));
		}
	}

	// uses the mid position, and lowers y by a predetermined amount
	private Vector3 GetMiddle() {
		Vector3 middle = (this.startNodeRope.position + this.endNodeRope.position) * 0.5f;
		middle.y -= RiskyRescueRope.AmountOfHanging;

		return middle;
	}

	// http://devmag.org.za/2011/04/05/bzier-curves-a-tutorial/
	public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t) {
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		return oneMinusT * oneMinusT * p0 + 2f * oneMinusT * t * p1 + t * t * p2;
	}
}
