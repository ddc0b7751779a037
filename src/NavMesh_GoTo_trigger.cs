/*
 * On player entry, sends the player walking to Destination and disables this collider, so the
 * trigger fires only once; Suspend with suspendTime follows only when the Suspend flag is set.
 */
using UnityEngine;
using Lornevel;

public class NavMesh_GoTo_trigger : MonoBehaviour
{
    public GameObject Destination;
	public float suspendTime = 1f;
	public bool Suspend = true;
	
    void OnTriggerEnter(Collider other)
    {
        if (Destination != null && other.gameObject == GameController.Instance.Player)
        {
			PlayerController playerCtrleer = GameController.Instance.PlayerController;
            playerCtrleer.WalkTo(Destination.transform.position);
            GetComponent<Collider>().enabled = false;
			if(Suspend)
            	playerCtrleer.Suspend(suspendTime);
        }
    }
}
