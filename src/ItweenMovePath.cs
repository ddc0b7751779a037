/*
 * Moves this object along an iTween path curve over pathTime seconds while it keeps facing the
 * player camera. Start builds the curve's control points once from the path nodes, or disables the
 * component when there is no path. Update then advances a normalized position from 0 to 1 each
 * frame and, when bCycle is set, wraps it back to 0.
 */
using System;
using Lornevel;
using UnityEngine;

public class ItweenMovePath : MonoBehaviour
{
	private void Start()
	{
		if (this.itemPath != null && this.itemPath.nodes != null)
		{
			this.controlPoints = iTween.PathControlPointGenerator(this.itemPath.nodes.ToArray());
		}
		if (this.itemPath == null || this.itemPath.nodes == null)
		{
			Debug.LogError(string.Format("GameObject {0} has no itemPath", base.name));
			base.enabled = false;
		}
		else if (this.bRandomise)
		{
			this.myPosition = UnityEngine.Random.value;
			// Integer Range excludes the upper bound, so this adds -10..59 seconds; a pathTime of
			// 100 becomes 90..159.
			this.pathTime += (float)UnityEngine.Random.Range(-10, 60);
			// Each integer Range(-1, 1) yields -1 or 0, so each axis shifts by at most one unit,
			// downward.
			this.pathOffset += new Vector3((float)UnityEngine.Random.Range(-1, 1), (float)UnityEngine.Random.Range(-1, 1), (float)UnityEngine.Random.Range(-1, 1));
		}
	}

	private void Update()
	{
		if (this.myPosition < 1f)
		{
			base.transform.position = iTween.Interp(this.controlPoints, this.myPosition) + this.pathOffset;
			base.transform.LookAt(MonoSingleton<GameController>.Instance.PlayerCamera.transform);
			// LookAt points +Z at the camera, and the 180° turn about Y then points +Z away from
			// it.
			base.transform.localRotation *= this.turnAround;
			// The step is scaled by frame time, so one pass takes pathTime seconds: at 100 s and
			// 60 fps it adds about 0.000167 per frame.
			this.myPosition += Time.deltaTime / this.pathTime;
		}
		else if (this.myPosition >= 1f && this.bCycle)
		{
			// Without this reset the position stays at 1 or more and the object stops at its last
			// placement.
			this.myPosition = 0f;
		}
	}

	public string PathName;

	public iTweenPath itemPath;

	public Vector3 pathOffset;

	private float myPosition;

	private Vector3[] controlPoints;

	public float pathTime = 100f;

	public bool bCycle = true;

	public bool bRandomise = true;

	private readonly Quaternion turnAround = Quaternion.Euler(0f, 180f, 0f);
}
