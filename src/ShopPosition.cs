/*
 * Holds the local position, Euler rotation, scale and size class used to place an item in a small
 * or large shop slot; the setters copy these from a transform.
 */
using UnityEngine;

public class ShopPosition : MonoBehaviour {
	public bool isBigStoreItem = false;

	public Vector3 localStorePos;
	public Vector3 localStoreRot;
	/// <summary>
	/// This defaults to one so an item that was never set does not scale up to nothing when placed.
	/// </summary>
	public Vector3 localStoreScale = Vector3.one;

	public void SetSmallStorePosition(Transform t){
		localStorePos = t.localPosition;
		localStoreRot = t.localRotation.eulerAngles;
		localStoreScale = t.localScale;
		isBigStoreItem = false;
	}

	public void SetLargeStorePosition(Transform t){
		localStorePos = t.localPosition;
		localStoreRot = t.localRotation.eulerAngles;
		localStoreScale = t.localScale;
		isBigStoreItem = true;
	}
}
