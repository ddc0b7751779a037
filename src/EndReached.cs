/*
 * When the ring's "Center" collider enters this trigger, dragging stops, the congratulations
 * screen appears and the controller's win handling runs.
 */
using UnityEngine;

public class EndReached : MonoBehaviour
{
	public RingController ringController;

	void OnTriggerEnter(Collider other)
	{
		if (other.name == "Center"){
			ringController.movingAllowed = false;
			ringController.commonUi.congratzScreen.SetActive(true);
			ringController.EndReached();
		}
	}

}
