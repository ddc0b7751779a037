/*
 * Stores one goal position and whether it is active; cancelling clears only the flag.
 */
using UnityEngine;


public class TT_AITarget
{
	public Vector3 Position { get; private set; }
	public bool    HasTarget    { get; private set; }

	public void SetTarget( Vector3 pos )
	{
		Position  = pos;
		HasTarget = true;
	}

	public void CancelTarget()
	{
		HasTarget = false;
	}
}
