/*
 * Shows the vulkaan object when the volcano is on, and vulkuit otherwise.
 */
using UnityEngine;

public class SwitchRoomBehaviour : MonoBehaviour {

	public GameObject vulkaan;
	public GameObject vulkuit;


	public void SetVulcanoOn (bool vulcanoOn)
	{	
		vulkaan.SetActive(vulcanoOn);
		vulkuit.SetActive(!vulcanoOn);
	}
}
