/*
 * Serializable lane flags: whether the player survives here with no piece underneath, and whether
 * it is a checkpoint.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RRLaneModel {
	[SerializeField] private bool _isGood;
	[SerializeField] private bool _isCheckPoint;

	public bool IsGood { get { return this._isGood; } set { this._isGood = value; } }
	public bool IsCheckPoint { get { return this._isCheckPoint; } set { this._isCheckPoint = value; } }
}
