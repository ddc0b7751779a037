/*
 * When the player enters this trigger, it walks them toward RightDestination if they stand right
 * of the collider's centre, or toward LeftDestination if they stand left of it. It calls Suspend
 * once for each destination that is assigned, whichever side the player is on.
 */
using UnityEngine;
using Lornevel;

public class NavMeshAide_Trigger : MonoBehaviour
{
    public GameObject RightDestination;
    public GameObject LeftDestination;
	public float suspendTime = 1f;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == GameController.Instance.Player)
		{
			PlayerController playerCtrleer = GameController.Instance.PlayerController;
			if(RightDestination != null)
			{
				// A player exactly at the centre x walks to neither destination but is still
				// suspended.
				if (GameController.Instance.Player.transform.position.x > GetComponent <Collider>().bounds.center.x)
		        {
		            playerCtrleer.WalkTo(RightDestination.transform.position);
		        }
				playerCtrleer.Suspend(suspendTime);
			}
			if(LeftDestination != null)
			{
				if (GameController.Instance.Player.transform.position.x < GetComponent <Collider>().bounds.center.x)
				{
					playerCtrleer.WalkTo(LeftDestination.transform.position);
				}
				playerCtrleer.Suspend(suspendTime);
			}
		}
	}
}
